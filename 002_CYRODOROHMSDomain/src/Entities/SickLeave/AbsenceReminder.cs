/*
 * Maps one reminder email date for an absence, with flags for reminding the employee,
 * administrator or manager and for stopping reminders.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceReminder
{
    [Key]
    public int AbsenceReminderId { get; set; }

    public int AbsenceId { get; set; }

    /// <summary>
    /// All four flags are nullable, so reading code must handle null separately from false.
    /// </summary>
    public bool? IsEmployeeReminder { get; set; }

    public bool? IsAdministratorReminder { get; set; }

    public bool? IsManagerReminder { get; set; }

    public bool? IsReminderStop { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime EmailDate { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? CreatedDate { get; set; }

    [ForeignKey(nameof(AbsenceId))]
    [InverseProperty("AbsenceReminders")]
    public virtual AbsenceRequest Absence { get; set; }
}

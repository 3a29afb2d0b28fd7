/*
 * Maps one provider appointment for an absence: its date and time, an int appointment status, a
 * medical case status and audit stamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceProviderSchedule
{
    /// <summary>
    /// The table column is SLProviderScheduleId, and the Column attribute bridges the differing
    /// casing of the property.
    /// </summary>
    [Key]
    [Column("SLProviderScheduleId")]
    public int SlproviderScheduleId { get; set; }

    public int AbsenceId { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime AppointmentDateTime { get; set; }

    public int AppointmentStatus { get; set; }

    public int MedicalCaseStatusId { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }

    [StringLength(50)]
    public string ModifiedBy { get; set; }

    [StringLength(50)]
    public string ModifiedDate { get; set; }

    [ForeignKey(nameof(AbsenceId))]
    [InverseProperty("AbsenceProviderSchedules")]
    public virtual AbsenceRequest Absence { get; set; }

    /// <summary>
    /// MedicalCaseStatusId is a non-nullable int, so every schedule row must point at an existing
    /// medical case status.
    /// </summary>
    [ForeignKey(nameof(MedicalCaseStatusId))]
    [InverseProperty("AbsenceProviderSchedules")]
    public virtual MedicalCaseStatus MedicalCaseStatus { get; set; }
}

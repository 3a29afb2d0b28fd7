/*
 * Records a certification of an absence: days applied, days actually taken, whether they match,
 * notes and who made it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceCertify
{
    [Key]
    public int AbsenceCertifyId { get; set; }

    public int AbsenceId { get; set; }

    public int TotalLeaveDaysApplied { get; set; }

    /// <summary>
    /// Nullable, so null is distinct from false when reading whether the day counts match.
    /// </summary>
    public bool? IsAbsenceDaysMatching { get; set; }

    public int ActualLeaveDaysTaken { get; set; }

    public string CertifyNotes { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }

    [ForeignKey(nameof(AbsenceId))]
    [InverseProperty("AbsenceCertifies")]
    public virtual AbsenceRequest Absence { get; set; }
}

/*
 * Logs one case status id for an absence request, with who recorded it and when; a request can
 * hold many such rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceCaseHistory
{
    [Key]
    public int AbsenceCaseHistoryId { get; set; }

    public int AbsenceRequestId { get; set; }

    public int AbsenceCaseStatusId { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }

    [ForeignKey(nameof(AbsenceRequestId))]
    [InverseProperty("AbsenceCaseHistories")]
    public virtual AbsenceRequest AbsenceRequests { get; set; }

    /// <summary>
    /// NotMapped: it is filled in memory for display and never stored.
    /// </summary>
    [NotMapped]
    public string StatusDesc { get; set; } 
}

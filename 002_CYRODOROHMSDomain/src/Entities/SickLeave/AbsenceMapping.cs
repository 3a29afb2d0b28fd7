/*
 * Each row holds one absence date and its leave type id for one absence request.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceMapping
{
    [Key]
    public int AbsenceMappingId { get; set; }

    public int AbsenceRequestId { get; set; }

    public DateTime AbsenceDate { get; set; }

    public int AbsenceLeaveTypeId { get; set; }

    /// <summary>
    /// Despite the plural name this is a single request, paired with that request's AbsenceMappings
    /// collection.
    /// </summary>
    [ForeignKey(nameof(AbsenceRequestId))]
    [InverseProperty("AbsenceMappings")]
    public virtual AbsenceRequest AbsenceRequests { get; set; }
}

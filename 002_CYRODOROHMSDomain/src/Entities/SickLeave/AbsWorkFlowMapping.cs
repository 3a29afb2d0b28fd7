/*
 * Join row linking one workflow entry to one absence request, letting a single workflow reference
 * many requests.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsWorkFlowMapping
{
    [Key]
    public int AbsWorkFlowMappingId { get; set; }

    public int AbsWorkFlowId { get; set; }

    public int AbsenceRequestId { get; set; }

    /// <summary>
    /// Each InverseProperty must equal the AbsWorkFlowMappings collection name on AbsWorkFlow and
    /// AbsenceRequest.
    /// </summary>
    [ForeignKey(nameof(AbsWorkFlowId))]
    [InverseProperty("AbsWorkFlowMappings")]
    public virtual AbsWorkFlow AbsWorkFlows { get; set; }

    [ForeignKey(nameof(AbsenceRequestId))]
    [InverseProperty("AbsWorkFlowMappings")]
    public virtual AbsenceRequest AbsenceRequest { get; set; }
}

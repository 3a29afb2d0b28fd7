/*
 * Maps one workflow entry for an absence request, holding the employee Ein, admin comments and
 * audit stamps. It owns attached files, plus mapping rows that each name an absence request, so
 * one entry can cover several requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsWorkFlow
{
    /// <summary>
    /// Both collections start as empty HashSets, so attachments and mappings can be added to a new
    /// workflow before it is saved without a null check.
    /// </summary>
    public AbsWorkFlow()
    {
        AbsWorkFlowAttachments = new HashSet<AbsWorkFlowAttachment>();
        AbsWorkFlowMappings = new HashSet<AbsWorkFlowMapping>();
    }

    [Key]
    public int AbsWorkFlowId { get; set; }

    [StringLength(10)]
    public string Ein { get; set; }

    public int AbsenceRequestId { get; set; }

    public string AdminInternalComments { get; set; }
   
    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; } = "";

    [StringLength(50)]
    public string ModifiedBy { get; set; }



    [Column(TypeName = "datetime")]
    public DateTime ModifiedDate { get; set; }

    /// <summary>
    /// The InverseProperty strings must match AbsenceRequest.AbsWorkFlows and the AbsWorkFlows
    /// properties on the attachment and mapping types; renaming either side breaks the pairing.
    /// </summary>
    [ForeignKey(nameof(AbsenceRequestId))]
    [InverseProperty("AbsWorkFlows")]
    public virtual AbsenceRequest AbsenceRequest { get; set; }

    [InverseProperty("AbsWorkFlows")]
    public virtual ICollection<AbsWorkFlowAttachment> AbsWorkFlowAttachments { get; set; }

    [InverseProperty("AbsWorkFlows")]
    public virtual ICollection<AbsWorkFlowMapping> AbsWorkFlowMappings { get; set; }
}

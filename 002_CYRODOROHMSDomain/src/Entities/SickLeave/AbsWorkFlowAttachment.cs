/*
 * Maps one file attached to a workflow entry, storing its bytes in FileData and linking back
 * through AbsWorkFlowId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsWorkFlowAttachment
{
    [Key]
    public int AbsWorkFlowAttachmentId { get; set; }

    public int AbsWorkFlowId { get; set; }

    [StringLength(255)]
    public string FileName { get; set; }

    public byte[] FileData { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; }

    public DateTime CreatedDate { get; set; }

    /// <summary>
    /// IsDeleted, IsAdded and AbsenceRequestedId are NotMapped, so their values live only in memory
    /// and are never written to the table.
    /// </summary>
    [NotMapped]
    public bool IsDeleted { get; set; }

    [NotMapped]
    public bool IsAdded { get; set; }

    [NotMapped]
    public int? AbsenceRequestedId { get; set; }


    [ForeignKey(nameof(AbsWorkFlowId))]
    [InverseProperty("AbsWorkFlowAttachments")]
    public virtual AbsWorkFlow AbsWorkFlows { get; set; }
}

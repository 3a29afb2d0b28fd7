/*
 * Links an absence request to a LeaveRequestId, with creator and time; AbsenceId is the foreign
 * key to that request.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceTransfer
{
    [Key]
    public int AbsenceTransferId { get; set; }

    public int AbsenceId { get; set; }

    public int LeaveRequestId { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }

    [ForeignKey(nameof(AbsenceId))]
    [InverseProperty("AbsenceTransfers")]
    public virtual AbsenceRequest Absence { get; set; }
}

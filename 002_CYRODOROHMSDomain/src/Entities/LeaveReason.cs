/*
 * Leave reason lookup: a ReasonId key, a required name of up to 50 characters and an active flag.
 */
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Domain.Entities;

public class LeaveReason
{
    [Key]
    public int ReasonId { get; set; }
    [Required]
    [StringLength(50)]
    public string ReasonName { get; set; } = "";
    public bool IsActive { get; set; }
}

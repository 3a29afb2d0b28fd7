/*
 * Records one error: message, stack trace, user, request path and time. ErrorId comes from a
 * database identity, and every other field may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

public class ErrorLog
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int ErrorId { get; set; }
    public string? ErrorMessage { get; set; }
    public string? ErrorStackTrace { get; set; }
    [StringLength(50)]
    public string? UserId { get; set; }
    public string? PathandQuery { get; set; }
    public DateTime? CreatedDate { get; set; }
}

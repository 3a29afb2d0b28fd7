/*
 * Lookup row: a FrequencyId key and a required description of at most 50 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Domain.Entities;

public class Frequency
{
    [Key]
    public int FrequencyId { get; set; }
    [Required]
    [StringLength(50)]
    public string? Description { get; set; }
}

/*
 * Lookup of case status ids to required descriptions of at most 50 characters.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class CaseStatus
    {
        [Key]
        public int StatusID { get; set; }

        [Required]
        [StringLength(50)]
        public string Description { get; set; }
    }
}

/*
 * Lookup row holding a denial reason id and its required description of up to 70 characters.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class DenialReason
    {
        [Key]
        public int DenialReasonId { get; set; }

        [Column("DenialReasonDesc")]
        [Required]
        [StringLength(70)]
        public string DenialReasonDesc { get; set; }

        /// <summary>
        /// CreatedBy, CreatedDate and Status exist only on the object and are never stored.
        /// </summary>
        [NotMapped]
        public string CreatedBy { get; set; }
        [NotMapped]
        public DateTime CreatedDate { get; set; }

        [NotMapped]
        public bool Status { get; set; }
    }
}

/*
 * Stores one uploaded file's name and bytes against a leave request in the CaseAttachment table,
 * with the required creator name.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    [Table("CaseAttachment")]
    public class CaseAttachment
    {
        /// <summary>
        /// The database assigns this id on insert, so a new instance holds zero until it is saved.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int CaseAttachmentId { get; set; }

        public int LeaveID { get; set; }

        [Required]
        [StringLength(255)]
        public string FileName { get; set; }

        [Required]
        public byte[] FileData { get; set; }

        [Required]
        [StringLength(50)]
        public string CreatedBy { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? CreatedDate { get; set; }

        /// <summary>
        /// Leave pairs with the CaseAttachments collection on LeaveRequest, so both sides describe
        /// the same relationship.
        /// </summary>
        [InverseProperty("CaseAttachments")]
        public virtual LeaveRequest Leave { get; set; }
    }
}

/*
 * Describes one named placeholder and its default value inside a leave request document, tied to
 * that document by DocumentId.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class DocumentDetail
    {
        [Key]
        public int PlaceHolderId { get; set; }
        public int DocumentId { get; set; }
        public string PlaceHolderName { get; set; }
        public string DefaultValue { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public virtual LeaveRequestDocument OHMSDocument { get; set; }

        /// <summary>
        /// The modified fields are nullable, unlike the created ones, so a placeholder that was
        /// never edited leaves them null.
        /// </summary>
        [StringLength(50)]
        public string? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}

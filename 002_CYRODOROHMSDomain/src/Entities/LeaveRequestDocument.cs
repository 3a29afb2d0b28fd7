/*
 * Describes a stored document file by name, location, status flag and category, and owns the
 * placeholder details that refer back to it.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class LeaveRequestDocument
    {
        public LeaveRequestDocument()
        {
            // Starting with an empty set lets callers add details to a new document without a null
            // check.
            DocumentDetails = new HashSet<DocumentDetail>();
        }
        [Key]
        public int DocumentId { get; set; }
        public string FileName { get; set; }
        public string FileLocation { get; set; }
        public bool FileStatus { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public virtual ICollection<DocumentDetail> DocumentDetails { get; set; }
        public string DocumentCategory { get; set; }

    }
}

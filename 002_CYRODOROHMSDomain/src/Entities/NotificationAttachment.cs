/*
 * A data class with no logic: one attachment row is tied to its notification through
 * NotificationId and carries the file's bytes and creation details.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// A file sent with a notification.
    /// </summary>
    public class NotificationAttachment
    {
        public int NotificationAttachmentId { get; set; }
        public int NotificationId { get; set; }
        public string FileName { get; set; }
        public byte[] FileData { get; set; }
        public bool DocStatus { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
    }
}

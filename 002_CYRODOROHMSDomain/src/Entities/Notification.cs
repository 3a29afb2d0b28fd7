/*
 * Carries one message's fields along with its files: the uploaded ones as IFormFile, which is why
 * Microsoft.AspNetCore.Http is imported, and the attachment records kept in a list.
 */
using Microsoft.AspNetCore.Http;

namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// A message between an employee and an application's office; a reply names the message it
    /// answers.
    /// </summary>
    public class Notification
    {
        public int NotificationId { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string Sender { get; set; }
        public string Receiver { get; set; }
        public string EIN { get; set; }
        public string UserId { get; set; }
        public int? ApplicationGroupId { get; set; }
        public int? PreviousNotificationId { get; set; }
        public bool IsRead { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// NotMapped excludes the uploaded files from database mapping, so they exist only while
        /// the posted form is being handled.
        /// </summary>
        [NotMapped]
        public IEnumerable<IFormFile> NotificationFile { get; set; }

        public List<NotificationAttachment> NotificationDocumentList { get; set; }
    }
}

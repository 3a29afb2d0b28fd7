/*
 * Holds one recertification attachment: its name, its content as a byte array, who added it and
 * when, and a read-only flag.
 */
using System;
using System.Web;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class RecertificationAttachmentDTO
    {
        public int Id { get; set; }
        public string? FileName { get; set; }
        public byte[]? FileData { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool IsReadonly { get; set; }
    }
}

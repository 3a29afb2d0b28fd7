/*
 * Form model for editing a leave request's attachments. It holds the leave id, its status, newly
 * uploaded files and an attachment model that starts with empty stored collections.
 */
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CYRODOR.OHMS.Employee.Models
{
    public class EditLeaveRequestViewModel
    {
        public AttachmentViewModel AttachViewModel { get; set; } = new AttachmentViewModel();
        public int LeaveId { get; set; }
        public List<IFormFile> FileAttachments { get; set; }
        public string Status { get; set; }
    }
}

/*
 * Absence request form for application group 4. It extends the shared base with employee and admin
 * notes, attachments, certification, a documentation due date and alert flags.
 */
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using Microsoft.AspNetCore.Http;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CYRODOR.OHMS.Employee.Models
{
    public class HALRequestViewModel : BaseAbsenceViewModel
    {
        /// <summary>
        /// IsWorkFlow, IsLeaveValid and IsValidationSuccess hide the base members of the same
        /// names. Code that holds this object through a BaseAbsenceViewModel reference reads the
        /// base copies, and only this IsWorkFlow starts true.
        /// </summary>
        public bool IsWorkFlow { get; set; } = true;
        public string EmployeeNotes { get; set; }
        public string AdminNotes { get; set; }
        public bool ShowSubmitButton { get; set; }
        public AttachmentViewModel WFModel { get; set; } = new AttachmentViewModel();
        public string HACaseMessage { get; set; }
        public bool IsLeaveValid { get; set; }
        public bool IsEmployeeCertify { get; set; }
        public int AbsworkFlowId { get; set; }
        public List<IFormFile> FileAttachments { get; set; }
        public DateTime? DocuDueDate { get; set; }
        public bool ShowSLAlert { get; set; }
        public bool IsValidationSuccess { get; set; }
        public bool IsEditCreate { get; set; }
        public HALRequestViewModel()
        {
            this.ApplicationGroupId = 4;
        }
    }
}

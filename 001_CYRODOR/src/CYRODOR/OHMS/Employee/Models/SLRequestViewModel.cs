/*
 * Sick leave absence request form. The constructor fixes ApplicationGroupId to the sick leave
 * group, and the class adds notes, certification, attachment, documentation due date and
 * return-to-work fields on top of the shared base.
 */
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using Microsoft.AspNetCore.Http;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;


namespace CYRODOR.OHMS.Employee.Models
{
    public class SLRequestViewModel : BaseAbsenceViewModel
    {
        public AttachmentViewModel WFModel { get; set; } = new AttachmentViewModel();
        /// <summary>
        /// IsSubmitButtonEnabled and EditSubmitFromStep1 hide the base members of the same names,
        /// so reads through a BaseAbsenceViewModel reference see the base copies.
        /// </summary>
        public bool IsSubmitButtonEnabled { get; set; } = true;
        public SLRequestViewModel()
        {
            this.ApplicationGroupId = (int)Constants.ApplicationGroups.SickLeave;
        }
        public string EmployeeNotes { get; set; }
        public string AdminNotes { get; set; }
        public bool? IsReturnToWorkDate { get; set; }
        public bool ShowSubmitButton { get; set; }
        public bool IsEmployeeCertify { get; set; }
        public bool IsAttachment { get; set; }
        public DateTime? DocuDueDate { get; set; }
        public int AbsworkFlowId { get; set; }
        public List<IFormFile> FileAttachments { get; set; }
        public bool EditSubmitFromStep1 { get; set; }
    }
}

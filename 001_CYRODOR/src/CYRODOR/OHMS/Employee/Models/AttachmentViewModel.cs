/*
 * Groups newly uploaded files with three kinds of stored attachment records (workflow, case and
 * medical referral documents), so one view can list existing attachments and accept new ones.
 */
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CYRODOR.OHMS.Employee.Models
{
    public class AttachmentViewModel
    {
        /// <summary>
        /// The three stored collections start empty, so views can enumerate them without null
        /// checks. FileAttachments is not initialized and stays null until model binding fills it.
        /// </summary>
        public AttachmentViewModel()
        {
            this.FMLCaseAttachment = new List<CaseAttachment>();
            this.AbsWorkflowAttachment = new List<AbsWorkFlowAttachment>();
            this.MedRefAttachment = new List<MedRefDocument>();
        }
        public List<IFormFile> FileAttachments { get; set; }
        public ICollection<AbsWorkFlowAttachment> AbsWorkflowAttachment { get; set; }
        public ICollection<CaseAttachment> FMLCaseAttachment { get; set; }
        public ICollection<MedRefDocument> MedRefAttachment { get; set; }
    }
}

/*
 * Form models for medical referrals. MedRefRequestViewModel carries the request record, uploaded
 * files, an attachment model, employee details, questions with answers, submitted question ids and
 * city checkbox options. EditDocumentViewModel carries only a referral id, new files and an
 * attachment model for adding documents to an existing referral.
 */
using CYRODOR.OHMS.Domain.Common;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace CYRODOR.OHMS.Employee.Models
{
    public class MedRefRequestViewModel
    {
        /// <summary>
        /// refRequest and DocuModel start as new instances, so views can read them before anything
        /// is assigned. The file, question and city lists stay null until bound.
        /// </summary>
        public MedRefRequest refRequest { get; set; } = new MedRefRequest();
       
        public int? MedRefRequestId { get; set; }     
        public AttachmentViewModel DocuModel { get; set; } = new AttachmentViewModel();
        public List<IFormFile> FileAttachments { get; set; }
        public EmployeeDetail empdetail { get; set; }
        public MedRefEmployeeDashboardDTO dtoApiModel { get; set; }
        public int? IsNo { get; set; }
        public List<MedRefQuestion> medRefQuestion { get; set; }
        public List<MedRefAnswer> medRefAnswers { get; set; }
        public List<string> QuestionId { get; set; }
        public List<CityModel> Cities { get; set; }
    }
    public class EditDocumentViewModel
    {
        public AttachmentViewModel AttachViewModel { get; set; } = new AttachmentViewModel(); 
        public int MedRefRequestId { get; set; }
        public List<IFormFile> FileAttachments { get; set; }
    }
}

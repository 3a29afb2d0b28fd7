/*
 * Collects what a manager submits to create a recertification for one leave: schedule text, yes/no
 * conditions, an acknowledgment, remarks and attachment DTOs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class CreateRecertificationDTO
    {
        public string EIN { get; set; }
        public int DepartmentId { get; set; }
        public int LeaveId { get; set; }
        public DateTime DesignatedDate { get; set; }
        public string Frequency { get; set; }
        public string Duration { get; set; }
        public bool RequiredForEssentialEmployees { get; set; }
        public bool WhenLeaveDenied { get; set; }
        public bool AdjacentToDaysOffHolidays { get; set; }
        public bool IneligibleVacation { get; set; }
        public bool HRReview { get; set; }
        [Required]
        public bool Acknowledge { get; set; }
        /// <summary>
        /// [Required] rejects empty strings by default, so the string.Empty default fails
        /// validation until remarks are entered.
        /// </summary>
        [Required]
        public string ManagerRemarks { get; set; } = string.Empty;
        /// <summary>
        /// Null until assigned, so a request with no attachments may arrive with null rather than
        /// an empty list.
        /// </summary>
        public IList<RecertificationAttachmentDTO> Attachments { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; } = string.Empty;
        public DateTime ModifiedDate { get; set; }
    }
}

/*
 * Carries one recertification record for display. It holds the employee's identifiers and
 * department, the leave it belongs to, and the stated frequency and duration. It also holds a set
 * of yes or no conditions, HR, provider and manager remarks, the status, and the attached
 * documents. Department and status each appear as a numeric id paired with a display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class ViewRecertificationDTO
    {
        public int Id { get; set; }
        public string? EIN { get; set; }
        public string? PRN { get; set; }
        public string? EmployeeName { get; set; }  
        public int DepartmentId { get; set; }
        public string? DepartmentName { get; set; }
        public int LeaveId { get; set; }
        public string? Frequency { get; set; }
        public string? Duration { get; set; }
        public bool RequiredForEssentialEmployees { get; set; }
        public bool WhenLeaveDenied { get; set; }
        public bool AdjacentToDaysOffHolidays { get; set; }
        public bool IneligibleVacation { get; set; }       
        public bool HRReview { get; set; }
        public bool Acknowledge { get; set; }
        public string? HRRemarks { get; set; }
        public int StatusId { get; set; }
        public string? StatusName { get; set; }
        /// <summary>
        /// The null-forgiving initializer leaves this list null until something assigns it, so code
        /// that reads it first must check for null.
        /// </summary>
        public IList<RecertificationAttachmentDTO> Attachments { get; set; } = null!;
        public string? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public string? ProviderRemarks { get; set; } = null!;
        /// <summary>
        ///  Older Field from Recert initial
        /// </summary>
        public string? EpisodicFrequencyCount { get; set; }
        /// <summary>
        ///  Week or Month
        /// </summary>
        public int? EpisodicWeekOrMonth { get; set; }
        /// <summary>
        ///  Older Field from Recert initial
        /// </summary>
        public string? DurationFlareupsCount { get; set; }
        /// <summary>
        ///  Days or hours
        /// </summary>
        public int? DurationDaysOrHours { get; set; }
        //Manager Remark Added
        public string ManagerRemarks { get; set; } = string.Empty;

    }
}

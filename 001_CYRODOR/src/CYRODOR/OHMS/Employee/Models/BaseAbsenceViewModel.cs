/*
 * Holds the form data shared by the absence request screens (dates, partial-day times, edit and
 * workflow flags, validation results) and fills the API transfer object from it.
 * ConstructDomainModelObject writes into dtoApiModel rather than creating it, so that object must
 * be assigned first. Edits only restamp the modifier, modified date and EIN. New requests also set
 * source, status and creation stamps, and set times for partial days.
 */
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using CYRODOR.OHMS.Domain.DTO;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using CYRODOR.OHMS.Domain.Common;
using CYRODOR.OHMS.Domain.Enum;

namespace CYRODOR.OHMS.Employee.Models
{
    public class BaseAbsenceViewModel
    {
        public int AbsenceRequestId { get; set; }
        public string Ein { get; set; }
        public int ApplicationGroupId { get; set; }

        /// <summary>
        /// StartDate and EndDate are nullable, so Required can flag an empty form field instead of
        /// binding a default date.
        /// </summary>
        [Required(ErrorMessage = "StartDate is required")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? StartDate { get; set; }

        [Required(ErrorMessage = "EndDate is required")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? EndDate { get; set; }

        public bool CanEditEndDate { get; set; } = true;

        public bool ShowTimeConfirmation { get; set; }

        public DateTime? partialdayStartTime { get; set; }

        public DateTime? partialdayEndTime { get; set; }

        public bool? IsDaysoff { get; set; }

        public bool CanCancel { get; set; } = true;

        public string StatusDesc { get; set; }

        public bool IsSubmitButtonEnabled { get; set; } = true;

        public bool IsEdit { get; set; }

        public DateTime? PreviousEndDate { get; set; }

        public AbsenceRequestDTO dtoApiModel { get; set; }

        public bool IsValidationSuccess { get; set; }

        public bool IsWorkFlow { get; set; }

        public bool IsPreviousWorkflow { get; set; }

        public string SickLeaveCaseMessage { get; set; }

        public bool IsLeaveValid { get; set; }

        public ICollection<ValidateLeaveResponse> ValidationResponseOnCreate { get; set; }
        
        public ICollection<AbsenceDetail> AbsenceDayDetailsOnEdit { get; set; }

        public void ConstructDomainModelObject(string username, string ein)
        {
            // On edit, the source, status, creation stamps and times already on the DTO are left
            // as they are.
            if (this.IsEdit)
            {
                this.dtoApiModel.ModifiedBy = username;
                this.dtoApiModel.ModifiedDate = DateTime.Now;
                this.dtoApiModel.Ein = ein;
                return;
            }
            // New requests start as submitted by the employee, and created and modified stamps
            // share the same moment.
            this.dtoApiModel.LeaveSourceId = (int)LeaveSourceEnum.Employee;
            this.dtoApiModel.AbsenceCaseStatusId = (int)AbsenceCaseStatusEnum.EmployeeSubmitted;
            this.dtoApiModel.Ein = ein;
            this.dtoApiModel.CreatedBy = username;
            this.dtoApiModel.CreatedDate = DateTime.Now;
            this.dtoApiModel.ModifiedBy = username;
            this.dtoApiModel.ModifiedDate = DateTime.Now;
            // Times are copied only when IsDaysoff is explicitly false. A null or true value
            // leaves StartTime and EndTime untouched.
            if (this.IsDaysoff == false)
            {
                // Only the time-of-day part is kept: a value of 2:30 PM on any date gives
                // 14:30:00. A missing value falls back to the current time of day.
                this.dtoApiModel.StartTime = this.partialdayStartTime.HasValue ? this.partialdayStartTime.Value.TimeOfDay : DateTime.Now.TimeOfDay;
                this.dtoApiModel.EndTime = this.partialdayEndTime.HasValue ? this.partialdayEndTime.Value.TimeOfDay : DateTime.Now.TimeOfDay;
            }
        }
        public bool EditSubmitFromStep1 { get; set; }

        public DateTime? DocumentationDueDate { get; set; }
    }
}

/*
 * Defines the leave source codes 1 to 5 and a mutable result object for validating a leave
 * request. The result carries a numeric status code with its description and error text, the leave
 * type, dates and times, the remaining balance in days and hours, and requested and actual day
 * counts. Every string property starts as an empty string and the nullable dates and times start
 * as null, so an unfilled result reads as blank text rather than null.
 */
using System;

namespace CYRODOR.OHMS.Domain.Common
{
    public enum LeaveSouceType
    {
        Employee=1,
        Admin=2,
        CaseManager=3,
        Supervisor=4,
        Background=5
    }
    public class ValidateLeaveResponse
    {
        /// <summary>
        /// Stays 0 unless a caller assigns a status.
        /// </summary>
        public int StatusCode { get; set; } = 0;

        public DateTime? LeaveStartDate { get; set; }
        public int LeaveTypeId { get; set; }
        public int Absencerequestid { get; set; }
        public int ApplicationGroupId { get; set; }
        public string StatusDescription { get; set; } = string.Empty;
        public string LeaveDescription { get; set; } = string.Empty;
        public decimal LeaveDaysLeft { get; set; }
        public decimal LeaveHoursLeft { get; set; }
        public DateTime? DocumentationDueDate { get; set; }
        public string NewOldRequest { get; set; } = string.Empty;
        public decimal NumberofDaysRequested { get; set; }

        public decimal NumberofDaysRequested_Hours { get; set; }
        public decimal ActualNumberofDays { get; set; }
        public decimal ActualNumberofDays_Hours { get; set; }
        public decimal AbsenceHours { get; set; }

        public string WeekTemplate { get; set; } = string.Empty;
        public TimeSpan? LeaveStartTime { get; set; } = null;
        public TimeSpan? LeaveEndTime { get; set; } = null;

        public int WorkFlowID { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;
        public string LeaveDatesWithFormat { get; set; } = "";
        public string LeaveDates { get; set; } = "";

    }
}

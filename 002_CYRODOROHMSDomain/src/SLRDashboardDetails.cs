/*
 * Carries one sick leave row for a dashboard: employee, dates, department, source, leave and case
 * status codes with their descriptions, patient, creator and submission date.
 */
namespace CYRODOR.OHMS.Domain
{
    public class SLRDashboardDetails
    {
        /// <summary>
        /// Most strings default to empty so display code can read them without null checks.
        /// DepartmentName, SourceDesc and StatusDesc have no default and start null.
        /// </summary>
        public string EIN { get; set; } = string.Empty;

        public int SickLeaveId { get; set; }

        public string EmployeeName { get; set; } = string.Empty;

        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? StartDate { get; set; }

        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? EndDate { get; set; }
        public string DepartmentName { get; set; }

        public string SourceDesc { get; set; }

        public string StatusDesc { get; set; }

        public string CaseStatusDesc { get; set; } = string.Empty;
        public int SourceType { get; set; }

        public int SLStatus { get; set; }

        public int CaseStatus { get; set; }

        public string CreatedBy { get; set; } = "";

        /// <summary>
        /// CreatedDate is non-nullable, so an unset value reads as DateTime.MinValue, while the
        /// other dates here stay null.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        public string PatientName { get; set; } = string.Empty;

        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? SubmissionDate { get; set; }
    }
}

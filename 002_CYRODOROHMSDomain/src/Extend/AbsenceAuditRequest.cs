/*
 * Carries one audit view of an absence request: employee, department, group, leave and
 * return-to-work dates, employee and admin notes, status, workflow and request ids, edit and
 * days-off flags, and creator details.
 */
namespace CYRODOR.OHMS.Domain.Extend
{
    public class AbsenceAuditRequest
    {
        public string EIN { get; set; }

        public string Department { get; set; }
        public string ApplicationGroupName { get; set; }

        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? StartDate { get; set; }

        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]    
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Only the start, end and last work dates carry the MM/dd/yyyy format. The return-to-work
        /// dates render with the default format.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? LastWorkDate { get; set; }

        public DateTime? ReturnToWorkDate { get; set; }

        public DateTime? ActualReturnToWorkDate { get; set; }

        public string EmployeeNotes { get; set; }

        public string AdminNotes { get; set; }

        public string Status { get; set; }    

        public int AbsworkFlowId { get; set; }

        public int AbsRequestId { get; set; }

        public bool? IsEditable { get; set; }

        public bool? IsDaysoff { get; set; }

        /// <summary>
        /// IsReturnToWorkDate holds a nullable string, not a bool like the flags above it.
        /// </summary>
        public string? IsReturnToWorkDate { get; set; }

        public string? CreatedBy { get; set; }

        public DateTime? CreatedDate { get; set; }

        /// <summary>
        /// This list lets one instance carry other instances of the same type.
        /// </summary>
        public List<AbsenceAuditRequest> absenceAuditRequests { get; set; }

    }
}

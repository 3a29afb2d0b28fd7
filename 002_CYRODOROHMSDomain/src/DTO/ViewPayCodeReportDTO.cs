using System;

namespace CYRODOR.OHMS.Domain.DTO
{
  /// <summary>
  /// Read-only row for the pay-code report; every field except Id is nullable, so a row can carry a
  /// pay code without a date, leave or status.
  /// </summary>
  public  class ViewPayCodeReportDTO
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Date
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Pay Code Date
        /// </summary>
        public DateTime? PayCodeDate { get; set; }

        /// <summary>
        /// EIN
        /// </summary>
        public string? EIN { get; set; }

        /// <summary>
        /// Employee Name
        /// </summary>
        public string? EmployeeName { get; set; }

        /// <summary>
        /// Absence Abbr
        /// </summary>
        public string? PayCode { get; set; }

        /// <summary>
        /// Leave ID
        /// </summary>
        public int? LeaveId { get; set; }

        /// <summary>
        /// Reason
        /// </summary>
        public string? Reason { get; set; }

        /// <summary>
        /// Workflowstatus
        /// </summary>
        public string? Status { get; set; }
    }
}

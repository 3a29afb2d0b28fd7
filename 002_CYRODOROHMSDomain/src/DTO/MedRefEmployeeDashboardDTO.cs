/*
 * Carries one medical referral row for an employee dashboard, with status text and optional answer
 * and audit lists. Both lists start null, the audit one explicitly, so code that lists answers or
 * audits has to check for null before iterating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CYRODOR.OHMS.Domain.Entities;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class MedRefEmployeeDashboardDTO
    {
        //Employee Dashboard
        [Key]
        public int MedRefRequestID { get; set; }
        [Required]
        [StringLength(10)]
        public string EIN { get; set; } = "";
        public string PRN { get; set; } = "";
        public int MedRefStatusID { get; set; }
        public string StatusDesc { get; set; } = "";
        public int? ReferredByStatus { get; set; }
        public string EmployeeName { get; set; } = string.Empty;
        [StringLength(50)]
        public string CreatedBy { get; set; } = "";
        public DateTime CreatedDate { get; set; }
        public List<MedRefAnswer> MedRefAnswerlist { get; set; }
        public List<AuditMedRefRequest> AuditMedRefRequests { get; set; } = null;
    }
}

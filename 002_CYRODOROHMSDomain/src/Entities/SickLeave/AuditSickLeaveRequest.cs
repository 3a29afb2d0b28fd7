/*
 * Maps one audit row of a sick leave request with its own key, RequestId, so several rows can
 * share one SickLeaveId. The [Column] names map Ein to EIN and OhmsDeptId to OHMS_DeptId, and the
 * two dates are date columns that drop the time of day.
 */
using CYRODOR.OHMS.Domain.Entities;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave
{
    public  class AuditSickLeaveRequest
    {
        [Key]
        public int RequestId { get; set; }

        public int SickLeaveId { get; set; }
        [Column("EIN")]
        [StringLength(10)]
        public string Ein { get; set; }
        [Column("OHMS_DeptId")]
        public int OhmsDeptId { get; set; }
        [Column(TypeName = "date")]
        public DateTime? StartDate { get; set; }
        [Column(TypeName = "date")]
        public DateTime? EndDate { get; set; }
        public int SourceType { get; set; }
        public int SLStatus { get; set; }
        public string? IPAddress { get; set; }
        public bool? IsNightlyEmailSent { get; set; }

        [StringLength(50)]
        public string? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
       
    }
}

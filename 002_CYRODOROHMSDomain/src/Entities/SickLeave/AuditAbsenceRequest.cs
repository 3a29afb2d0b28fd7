/*
 * Maps one audit row for an absence request, copying the request's fields along with its status,
 * workflow flags, day count and documentation due date. The row has its own key,
 * AuditAbsenceRequestId, so many audit rows can share one AbsenceRequestId. The three [NotMapped]
 * strings are not columns; they start empty and carry display names alongside the mapped ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave
{
    public class AuditAbsenceRequest
    {
        [Key]
        public int AuditAbsenceRequestId { get; set; }
       public int AbsenceRequestId { get; set; }
        public string Ein { get; set; }
        public int DepartmentId { get; set; }
        public int LeaveSourceId { get; set; }
        public int? LeaveRequestId { get; set; }
        public int ApplicationGroupId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime? ReturnToWorkDate { get; set; }
        public bool? IsReturntoWorkDate { get; set; }
        public bool? IsDaysoff { get; set; }
        /// <summary>
        /// Stored as non-Unicode varchar(4000), and [StringLength(4000)] gives validation the same
        /// limit.
        /// </summary>
        [StringLength(4000)]
        [Column(TypeName = "varchar(4000)")]
        public string EmployeeNotes { get; set; }
        public string AdminNotes { get; set; }
        public int AbsenceCaseStatusId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool? IsWorkFlow { get; set; }
        public bool? IsEditable { get; set; }
        public int ActualDays { get; set; }
        public DateTime? DocumentationDueDate { get; set; }


        //Not Maped
        [NotMapped]
        public string Department { get; set; } = string.Empty;

        //Not Mapped
        [NotMapped]
        public string ApplicationGroupName { get; set; } = string.Empty;

        //Not Maped
        [NotMapped]
        public string Status { get; set; } = string.Empty;

    }
}

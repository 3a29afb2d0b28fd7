/*
 * Maps one planned leave entry for a payroll number. Start and end are date columns that keep no
 * time of day, while CreatedDate is a datetime column that keeps it; LeaveTypeId and AbsenceHours
 * may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave
{
    public  class EmployeePlannedLeave
    {
        [Key]
        public int EmpPlannedLeaveId { get; set; }
        public int? LeaveTypeId { get; set; }
        [StringLength(50)]
        public string PayrollNo { get; set; }
        [Column(TypeName = "date")]
        public DateTime StartDate { get; set; }
        [Column(TypeName = "date")]
        public DateTime EndDate { get; set; }
        public int? AbsenceHours { get; set; }
        [StringLength(50)]
        public string CreatedBy { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CreatedDate { get; set; }

    }
}

/*
 * Carries one absence case as a flat row for an employee dashboard, combining the case, its status
 * text and its leave category with dates and day counts. String members start as empty strings,
 * and the three date members are nullable, so an unset date stays null instead of becoming the
 * minimum DateTime value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class AbsenceEmployeeDashboardDTO
    {
        [Key]
        public int AbsenceCaseId { get; set; }
        /// <summary>
        /// [Required] rejects empty strings by default, so the "" default fails validation until a
        /// value of at most ten characters is assigned.
        /// </summary>
        [Required]
        [StringLength(10)]
        public string Ein { get; set; } = "";
        public string EmployeeName { get; set; } = "";
        [StringLength(50)]
        public string CreatedBy { get; set; } = "";
        public string LeaveCategory { get; set; } = "";
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? StartDate { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? EndDate { get; set; }
        public string Status { get; set; } = "";
        public string AbsenceCaseStatusDesc { get; set; } = "";
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? ReturnWorkDate { get; set; }
        public DateTime CreatedDate { get; set; }
        public int TotalLeaveDays { get; set; }
        public int? FMLAId { get; set; }
        public bool? IsWorkFlow { get; set; }
        public bool? IsEditable { get; set; }
        public int? AbsenceWorkFlowId { get; set; }
        public int AbsenceCaseStatusId { get; set; }
        public int ElapsedDays { get; set; }
    }
}

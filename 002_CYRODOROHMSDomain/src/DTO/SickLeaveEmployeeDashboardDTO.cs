/*
 * Carries one sick leave row for an employee dashboard, with both numeric codes and descriptive
 * text for source, status and case status. The start and end dates are nullable and, where Entity
 * Framework maps this type, they are stored as date columns without a time; the "" default of EIN
 * fails [Required] until it is set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class SickLeaveEmployeeDashboardDTO
    {
        [Key]
        public int SickLeaveId { get; set; }
        [Required]
        [StringLength(10)]
        public string EIN { get; set; } = "";
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        [Column(TypeName = "date")]
        public DateTime? StartDate { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        [Column(TypeName = "date")]
        public DateTime? EndDate { get; set; }
        public string? DepartmentName { get; set; }
        public string? SourceDesc { get; set; }
        public string? StatusDesc { get; set; }
        public int SourceType { get; set; }
        public int SLStatus { get; set; }
        public int CaseStatus { get; set; }
        public string CaseStatusDesc { get; set; } = "";
        [StringLength(50)]
        public string CreatedBy { get; set; } = "";
        public DateTime CreatedDate { get; set; }
    }
}

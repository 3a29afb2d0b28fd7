/*
 * Maps a sick leave request row, with [Column] names mapping Ein to EIN and OhmsDeptId to
 * OHMS_DeptId, and with the nullable start and end stored as date columns without a time. The two
 * [NotMapped] lists are neither read from nor written to the table, and both are null until
 * assigned, so file names and contents travel with the object only in memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave
{
    public  class SickLeaveRequestoLD
    {
        [Key]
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
        public int CaseStatus { get; set; }
        public string? IPAddress { get; set; }
        public bool? IsNightlyEmailSent { get; set; }
        [StringLength(50)]
        public string? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        [StringLength(50)]
        public string? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        //Not Mapped
        [NotMapped]
        public List<string>? FileBytes { get; set; }
        //Not Mapped
        [NotMapped]
        public List<string>? FileNames { get; set; }
    }
}

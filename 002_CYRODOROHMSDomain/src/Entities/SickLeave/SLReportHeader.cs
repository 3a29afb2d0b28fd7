/*
 * Maps the header of a sick leave report run, with its report date, email-sent flag, nightly job
 * id and detail lines. The constructor starts the detail collection as an empty set, so details
 * can be added to a new header without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave
{
    public class SLReportHeader
    {
        public SLReportHeader()
        {
            SLReportDetails = new HashSet<SLReportDetail>();
        }

        [Key]
        public int ReportHeaderId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime ReportDate { get; set; }
        public bool IsEmailSent { get; set; }
        public int NightlyJobId { get; set; }
        [StringLength(50)]
        public string CreatedBy { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreateDate { get; set; }

        public virtual ICollection<SLReportDetail> SLReportDetails { get; set; }
    }
}

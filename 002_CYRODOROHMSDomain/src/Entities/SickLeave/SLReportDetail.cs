/*
 * Maps one detail line of a sick leave report, tying a sick leave id and a case status to its
 * header through ReportHeaderId and ReportHeader.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave
{
    public class SLReportDetail
    {
        [Key]
        public int ReportDetailId { get; set; }

       
        public int ReportHeaderId { get; set; }
        public int SickLeaveId { get; set; }
        public int CaseStatus { get; set; }



        public virtual SLReportHeader ReportHeader { get; set; }
    }
}

/*
 * Records one audit entry for a medical referral request: the EIN, the request and status ids,
 * alternate contact details, employee and admin comments, and the creator with the creation date.
 */
namespace CYRODOR.OHMS.Domain.Entities
{

    public class AuditMedRefRequest
    {
        [Key]
        public int AuditMedRefRequestID { get; set; }
        /// <summary>
        /// EIN is capped at 10 characters and CreatedBy at 50. The other text fields have no length
        /// limit and default to empty strings.
        /// </summary>
        [StringLength(10)]
        public string EIN { get; set; } = "";
        public int MedRefRequestID { get; set; }
        public int MedRefStatusID { get; set; }

        public string AltPhoneNo { get; set; } = "";

        [StringLength(50)]
        public string CreatedBy { get; set; }

        public string AltEmail { get; set; } = "";

        public string Comment { get; set; } = "";

        public string AdminComment { get; set; } = "";

        public DateTime? CreatedDate { get; set; }


        /// <summary>
        /// statusDesc and auditMedRefList are not stored. The list lets one instance carry other
        /// audit rows for display.
        /// </summary>
        [NotMapped]
        public string statusDesc { get; set; }

        [NotMapped]
        public virtual List<AuditMedRefRequest> auditMedRefList { get; set; }
    }
}

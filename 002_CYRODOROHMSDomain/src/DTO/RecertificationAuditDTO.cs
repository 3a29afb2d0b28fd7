/*
 * Records one recertification audit entry: a status text, optional HR and provider remarks, and
 * who changed it and when.
 */
using System;
using System.Web;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class RecertificationAuditDTO
    {
        public int Id { get; set; }
        public string Status { get; set; } = string.Empty;
        public string? HRRemarks { get; set; }
        public string? ProviderRemarks { get; set; }
        public string ModifiedBy { get; set; } = string.Empty;
        public DateTime ModifiedDate { get; set; }
    }
}

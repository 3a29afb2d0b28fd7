/*
 * Carries one medical referral request with alternate contact details, employee and admin
 * comments, a status and document entities. Text members default to "", the audit members are
 * nullable, and documents is null until assigned; the "" default of EIN fails [Required], which
 * rejects empty strings by default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CYRODOR.OHMS.Domain.Entities;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class MedRefRequestDTO
    {
        public int MedRefRequestID { get; set; }
        [Required]
        [StringLength(10)]
        public string EIN { get; set; } = "";
        public string AltPhoneNo { get; set; } = "";
        public string AltEmail { get; set; } = "";
        public string Comment { get; set; } = "";
        public string AdminComment { get; set; } = "";
        public int MedRefStatusID { get; set; }
        [StringLength(50)]
        public string? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        [StringLength(50)]
        public string? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public List<MedRefDocument> documents { get;set; } 
    }
}

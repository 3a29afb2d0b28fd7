/*
 * Carries one leave request between layers, from the requester, reason and dependent through care
 * types, episodic and reduced-work estimates, provider links, decision fields and audit fields.
 * Validation attributes cap text lengths and mark the required members, while [Column(TypeName =
 * "date")] takes effect only where Entity Framework maps this type, and it then stores those dates
 * without a time part. DisplayFormat renders those dates as a two-digit month, a two-digit day and
 * a four-digit year, separated by slashes.
 */
using CYRODOR.OHMS.Domain.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class LeaveRequestDTO
    {
        [Key]
        public int LeaveId { get; set; }
        /// <summary>
        /// [Required] rejects empty strings by default, so the "" default fails validation until an
        /// identifier of at most ten characters is set.
        /// </summary>
        [Required]
        [StringLength(10)]
        public string EIN { get; set; } = "";
        public int OHMS_DeptId { get; set; }
        public int ReasonId { get; set; }
        public int? RelationId { get; set; }
        public string AssignedBy { get; set; }
        public string AssignedTo { get; set; }
        public DateTime? AssignDate { get; set; }
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? Reason_ImpactDate { get; set; }
        [StringLength(50)]
        public string Dependent_FirstName { get; set; }
        [StringLength(50)]
        public string Dependent_LastName { get; set; }
        [Required(ErrorMessage = "Please enter FMLA Type")]
        public int LeaveRequestTypeId { get; set; }
        [StringLength(1500)]
        public string Illness { get; set; }
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? Eligibility_StartDate { get; set; }
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? Eligibility_EndDate { get; set; }
        /// <summary>
        /// Stored as text, while EpisodicFrequencyCount below is an int?, so code copying between
        /// them needs a conversion; UpdateRecertificationDTO keeps EpisodicFrequencyCount as a
        /// string.
        /// </summary>
        public string EpisodicFlareupsCount { get; set; }
        public int? EpisodicFrequencyCount { get; set; }
        public int? EpisodicWeekOrMonth { get; set; }
        public int? DurationDaysOrHours { get; set; }
        /// <summary>
        /// The care flags start as false rather than null, so a new request reports no care type
        /// selected, and the two care texts start empty to match them.
        /// </summary>
        public Boolean? IsCareBasicMedical { get; set; } = false;
        public Boolean? IsCareTransportation { get; set; } = false;
        public Boolean? IsCarePhysical { get; set; } = false;
        public Boolean? IsCarePsychological { get; set; } = false;
        public Boolean? IsCareOther { get; set; } = false;
        public string CareOtherDescription { get; set; } = String.Empty;
        public string LeaveEstimateForCare { get; set; } = String.Empty;
        public int? ProviderId { get; set; }
        public int? TemporaryProviderId { get; set; }
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? ClosedDate { get; set; }
        public int? DenialReasonId { get; set; }
        [StringLength(2000)]
        public string Comments { get; set; }
        public int StatusId { get; set; }
        public Boolean? IsApproved { get; set; }
        public Boolean? IsHCPCompleted { get; set; }
        public string DurationFlareupsCount { get; set; } // number of flare ups;
        public DateTime? ReducedWorkEstimateFromDate { get; set; }
        public DateTime? ReducedWorkEstimateToDate { get; set; }
        /// <summary>
        /// Hours and week counts use short?, so values above 32767 cannot be stored.
        /// </summary>
        public short? ReducedWorkEstimateHours { get; set; }
        public short? ReducedWorkEstimateWeek { get; set; }
        public string IPAddress { get; set; }
        [StringLength(50)]
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        [StringLength(50)]
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}

/*
 * Holds one audit snapshot of a leave request: its reason, eligibility dates, episodic and
 * duration counts, care flags, reduced-work estimate, approval and status, and who last modified
 * it. Each row belongs to a CaseHistory, and it points to a leave only through the nullable
 * LeaveId. The NotMapped properties are never stored. They carry looked-up names and descriptions
 * for display, and they stay empty unless the reading code fills them.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class AuditLeaveRequest
    {
        /// <summary>
        /// This property has no Key attribute. It matches the class name plus Id, the convention
        /// Entity Framework uses to find a key.
        /// </summary>
        public int AuditLeaveRequestId { get; set; }

        public int CaseHistoryId { get; set; }
        public int? LeaveId { get; set; }

        /// <summary>
        /// EIN is required and at most 10 characters. The empty default keeps a new instance
        /// non-null, but an empty EIN still fails Required validation, because Required rejects
        /// empty strings by default.
        /// </summary>
        [Required]
        [StringLength(10)]
        public string EIN { get; set; } = "";

        public int OHMS_DeptId { get; set; }

        public int ReasonId { get; set; }
        public int? RelationId { get; set; }

        /// <summary>
        /// This date displays as day/month/year, while the eligibility and closed dates below use
        /// month/day/year, so the same date renders differently. The date column type drops any
        /// time of day.
        /// </summary>
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? Reason_ImpactDate { get; set; }

        [StringLength(50)]
        public string Dependent_FirstName { get; set; }

        [StringLength(50)]
        public string Dependent_LastName { get; set; }

        public int LeaveRequestTypeId { get; set; }

        [StringLength(1500)]
        [Column(TypeName = "varchar(1500)")]
        public string Illness { get; set; }

        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? Eligibility_StartDate { get; set; }


        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? Eligibility_EndDate { get; set; }

        /// <summary>
        /// The flare-up and duration counts are stored as text. The week-or-month and days-or-hours
        /// selectors are nullable ints, and their wording travels in the unmapped Desc properties.
        /// </summary>
        public string? EpisodicFlareupsCount { get; set; }

        public int? EpisodicWeekOrMonth { get; set; }

        public string? DurationFlareupsCount { get; set; }

        public int? DurationDaysOrHours { get; set; }

        /// <summary>
        /// Null means no decision was recorded, which is distinct from false.
        /// </summary>
        public bool? IsApproved { get; set; }

        public int? ProviderId { get; set; }

        public int? TemporaryProviderId { get; set; }

        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? ClosedDate { get; set; }

        [StringLength(2000)]
        public string? AuditMessage { get; set; }

        public int? DenialReasonId { get; set; }

        [StringLength(2000)]
        public string? Comments { get; set; }

        public int StatusId { get; set; }

        public virtual CaseHistory CaseHistory { get; set; }
        public bool? IsCareBasicMedical { get; set; }
        public bool? IsCareTransportation { get; set; }
        public bool? IsCarePhysical { get; set; }

        public bool? IsCarePsychological { get; set; }

        public bool? IsCareOther { get; set; }

        public bool? IsHighPriority { get; set; }

        public string? CareOtherDescription { get; set; }

        public string? LeaveEstimateForCare { get; set; }

        public DateTime? ReducedWorkEstimateFromDate { get; set; }

        public DateTime? ReducedWorkEstimateToDate { get; set; }

        public Int16? ReducedWorkEstimateHours { get; set; }

        public Int16? ReducedWorkEstimateWeek { get; set; }

        public string? IPAddress { get; set; }

        public bool? IsHCPCompleted { get; set; }

        /// <summary>
        /// NotMapped values are neither read from nor written to the table.
        /// </summary>
        [NotMapped]
        public string? ApprovedStatus { get; set; }

        [NotMapped]
        public string? AdminPriority { get; set; }

        /// <summary>
        /// ModifiedBy has no Required attribute, so it may be null, but it is capped at 50
        /// characters.
        /// </summary>
        [StringLength(50)]
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }

        [NotMapped]
        public virtual string RelationName { get; set; }

        [NotMapped]
        public virtual string ReasonName { get; set; }

        [NotMapped]
        public virtual string ApplicantName { get; set; }

        [NotMapped]
        public virtual string ApplicationStatus { get; set; }

        [NotMapped]
        public virtual string DependentName { get; set; }

        [NotMapped]
        public virtual string ProviderName { get; set; }

        [NotMapped]
        public virtual string ProviderAddress { get; set; }

        [NotMapped]
        public string EmployeeName { get; set; }

        [NotMapped]
        public string? PatientName { get; set; }

        [NotMapped]
        public string DenialReasonDesc { get; set; }

        [NotMapped]
        public string DurationDaysOrHoursDesc { get; set; }

        [NotMapped]
        public string EpisodicWeekOrMonthDesc { get; set; }

        [NotMapped]
        public string LeaveTypeDesc { get; set; }
    }
}

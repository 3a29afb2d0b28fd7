/*
 * Holds one leave request: employee, department, reason and relation ids, dependent names,
 * eligibility dates, episodic and reduced-work estimates, provider, assignment, status and
 * approval data, care flags and audit fields. Its three child collections of attachments and
 * medical facts link back through each child's Leave navigation. The NotMapped members,
 * ProviderDetails among them, are not stored and stay empty until code fills them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

public class LeaveRequest
{
    /// <summary>
    /// Starting each child collection as an empty HashSet lets callers add children to a new
    /// request without a null check.
    /// </summary>
    public LeaveRequest()
    {
        MedicalFactEmployees = new HashSet<MedicalFactEmployee>();
        MedicalFactFamilies = new HashSet<MedicalFactFamily>();
        CaseAttachments = new HashSet<CaseAttachment>();
    }
    [Key]
    public int LeaveId { get; set; }
    /// <summary>
    /// RequiredAttribute rejects empty strings by default, so a new instance with this empty
    /// default fails validation until EIN is set.
    /// </summary>
    [Required]
    [StringLength(10)]
    public string EIN { get; set; } = "";
    public int OHMS_DeptId { get; set; }
    public int ReasonId { get; set; }
    public int? RelationId { get; set; }
    /// <summary>
    /// Stored as a date with no time; the display format shows a two-digit month and day and a
    /// four-digit year.
    /// </summary>
    [Column(TypeName = "date")]
    [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
    public DateTime? Reason_ImpactDate { get; set; }

    [StringLength(50)]
    public string? Dependent_FirstName { get; set; }
    [StringLength(50)]
    public string? Dependent_LastName { get; set; }
    public int LeaveRequestTypeId { get; set; }
    /// <summary>
    /// varchar(1500) sets the column type directly, and StringLength applies the same
    /// 1500-character cap to validation.
    /// </summary>
    [Column(TypeName = "varchar(1500)")]
    [StringLength(1500)]
    public string? Illness { get; set; }
    [Column(TypeName = "date")]
    [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
    public DateTime? Eligibility_StartDate { get; set; }
    [Column(TypeName = "date")]
    [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
    public DateTime? Eligibility_EndDate { get; set; }
    public string? EpisodicFlareupsCount { get; set; }
    public int? EpisodicFrequencyCount { get; set; }
    public int? EpisodicWeekOrMonth { get; set; }
    public int? DurationDaysOrHours { get; set; }
    public int? ProviderId { get; set; }
    public int? TemporaryProviderId { get; set; }
    public string? AssignBy { get; set; }
    public string? AssignedTo { get; set; }
    public DateTime? AssignDate { get; set; }
    [Column(TypeName = "date")]
    [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
    public DateTime? ClosedDate { get; set; }
    public int? DenialReasonId { get; set; }
    [StringLength(2000)]
    public string? Comments { get; set; }
    /// <summary>
    /// StatusId is a non-nullable int, so a status that is never set saves as 0.
    /// </summary>
    public int StatusId { get; set; }
    public bool? IsApproved { get; set; }
    public bool? IsHCPCompleted { get; set; }

    public string? DurationFlareupsCount { get; set; }

    [NotMapped]
    public virtual CYRODOR.OHMS.Domain.DTO.ProviderDetailsDTO? ProviderDetails { get; set; }

    //determines whether the employee is care or self
    public bool? IsCareBasicMedical { get; set; } = false;
    public bool? IsCareTransportation { get; set; } = false;
    public bool? IsCarePhysical { get; set; } = false;
    public bool? IsCarePsychological { get; set; } = false;
    public bool? IsCareOther { get; set; } = false;
    /// <summary>
    /// These two strings default to empty rather than null, unlike the nullable strings around
    /// them.
    /// </summary>
    public string CareOtherDescription { get; set; } = string.Empty;
    public string LeaveEstimateForCare { get; set; } = string.Empty;
    #region Computed Columns
    [NotMapped]
    public virtual string? RelationName { get; set; }
    [NotMapped]
    public virtual string? ReasonName { get; set; }
    [NotMapped]
    public virtual string? ApplicantName { get; set; }
    [NotMapped]
    public virtual string? ApplicationStatus { get; set; }
    [NotMapped]
    public virtual string? DependentName { get; set; }
    [NotMapped]
    public virtual string? DisplayReasonImpactName { get; set; }
    [NotMapped]
    public virtual string? DenialReason { get; set; }
    [NotMapped]
    public virtual DateTime? BirthDate { get; set; }
    #endregion

    public bool? IsHighPriority { get; set; }
    public DateTime? ReducedWorkEstimateFromDate { get; set; }
    public DateTime? ReducedWorkEstimateToDate { get; set; }
    /// <summary>
    /// Int16 limits these two values to the range -32768 to 32767.
    /// </summary>
    public Int16? ReducedWorkEstimateHours { get; set; }
    public Int16? ReducedWorkEstimateWeek { get; set; }
    public string? IPAddress { get; set; }
    [StringLength(50)]
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }
    [StringLength(50)]
    public string? ModifiedBy { get; set; }
    public DateTime? ModifiedDate { get; set; }
    /// <summary>
    /// Each InverseProperty names the child's Leave navigation, so the collection and that
    /// reference describe one relationship; MedicalFactEmployee's Leave names MedicalFactEmployees
    /// back.
    /// </summary>
    [InverseProperty("Leave")]
    public virtual ICollection<CaseAttachment>? CaseAttachments { get; set; }
    [InverseProperty("Leave")]
    public virtual ICollection<MedicalFactEmployee>? MedicalFactEmployees { get; set; }
    [InverseProperty("Leave")]
    public virtual ICollection<MedicalFactFamily>? MedicalFactFamilies { get; set; }
}

/*
 * Holds one set of medical facts tied to a leave request through LeaveId and the Leave navigation.
 * These cover condition dates, inpatient care, incapacity with treatment, pregnancy, chronic or
 * permanent conditions, planned and other-provider treatment, reduced-work, incapacity and absence
 * estimates, and essential-job notes. Yes/no answers are nullable bools, so each can be true,
 * false or unanswered, and audit fields record who created and changed the row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

public class MedicalFactEmployee
{
	[Key]
	public int MedicalFactEmployeeId { get; set; }
	/// <summary>
	/// LeaveId matches LeaveRequest's key name, which EF Core's naming convention uses as the
	/// foreign key behind Leave.
	/// </summary>
	public int LeaveId { get; set; }
	[Column(TypeName = "date")]
	public DateTime? ConditionStartedDate { get; set; }
	[StringLength(300)]
	[Column(TypeName = "varchar(300)")]
	public string? ConditionEstimateNotes { get; set; }
	/// <summary>
	/// Each group pairs a general flag with variants such as has been and is expected, and each
	/// variant is stored as its own nullable column rather than as one combined value.
	/// </summary>
	public bool? IsInpatientCare { get; set; }
	public bool? IsInpatientCareHasBeen { get; set; }
	public bool? IsInpatientCareIsExpected { get; set; }
	[StringLength(500)]
	[Column(TypeName = "varchar(500)")]
	public string? InpatientCareDates { get; set; }
	public bool? IsIncapacityPlusTreatment { get; set; }
	public bool? IsIncapacityPlusTreatmentHasBeen { get; set; }
	public bool? IsIncapacityPlusTreatmentIsExpected { get; set; }
	[Column(TypeName = "date")]
	public DateTime? IncapacityPlusTreatmentFromDate { get; set; }
	[Column(TypeName = "date")]
	public DateTime? IncapacityPlusTreatmentToDate { get; set; }
	public bool? IsIncapacityPlusTreatmentPatientWas { get; set; }
	public bool? IsIncapacityPlusTreatmentPatientWillBe { get; set; }
	[StringLength(500)]
	[Column(TypeName = "varchar(500)")]
	public string? IncapacityPlusTreatmentPatientDates { get; set; }
	public bool? IsIncapacityPlusTreatmentConditionHas { get; set; }
	public bool? IsIncapacityPlusTreatmentConditionHasNot { get; set; }
	public bool? IsPregnancy { get; set; }
	[Column(TypeName = "date")]
	public DateTime? PregnancyDeliveryDate { get; set; }
	public bool? IsChronicCondition { get; set; }
	public bool? IsPermanentCondition { get; set; }
	public bool? IsMultipleTreatmentRequired { get; set; }
	/// <summary>
	/// IsNoneOfTheAbove is a separate column, and nothing here clears the other flags when it is
	/// set.
	/// </summary>
	public bool? IsNoneOfTheAbove { get; set; }
	[StringLength(5000)]
	[Column(TypeName = "varchar(5000)")]
	public string? OtherMedicalFacts { get; set; }
	public bool? IsPlannedTreatmentHad { get; set; }
	public bool? IsPlannedTreatmentWillHave { get; set; }
	[StringLength(500)]
	[Column(TypeName = "varchar(500)")]
	public string? PlannedTreatmentDates { get; set; }
	public bool? IsOtherProviderWas { get; set; }
	public bool? IsOtherProviderWillBe { get; set; }
	[StringLength(500)]
	[Column(TypeName = "varchar(500)")]
	public string? OtherProviderTreatmentNature { get; set; }
	[Column(TypeName = "date")]
	public DateTime? OtherProviderTreatmentStartDate { get; set; }
	[Column(TypeName = "date")]
	public DateTime? OtherProviderTreatmentEndDate { get; set; }
	[StringLength(500)]
	[Column(TypeName = "varchar(500)")]
	public string? OtherProviderTreatmentDurationEstimate { get; set; }
	[Column(TypeName = "date")]
	public DateTime? ReducedWorkEstimateFromDate { get; set; }
	[Column(TypeName = "date")]
	public DateTime? ReducedWorkEstimateToDate { get; set; }
	[StringLength(200)]
	[Column(TypeName = "varchar(500)")]
	public string? ReducedWorkEstimateNotes { get; set; }
	public bool? IsIncapacitatedWas { get; set; }
	public bool? IsIncapacitatedWillBe { get; set; }
	[Column(TypeName = "date")]
	public DateTime? IncapacitatedStartDate { get; set; }
	[Column(TypeName = "date")]
	public DateTime? IncapacitatedEndDate { get; set; }
	public bool? IsAbsentWorkWas { get; set; }
	public bool? IsAbsentWorkIs { get; set; }
	public bool? IsAbsentWorkWillBe { get; set; }
	[StringLength(100)]
	public string? AbsentWorkTimes { get; set; }
	/// <summary>
	/// The duration counts are short, which limits them to -32768 through 32767.
	/// </summary>
	public short? AbsentWorkTimesDuration { get; set; }
	[StringLength(100)]
	public string? AbsentWorkLastApprox { get; set; }
	public short? AbsentWorkLastApproxDuration { get; set; }
	public bool? IsEssentialJobWasNot { get; set; }
	public bool? IsEssentialJobIsNot { get; set; }
	public bool? IsEssentialJobWillNot { get; set; }
	[StringLength(5000)]
	[Column(TypeName = "varchar(5000)")]
	public string? IsEssentialJobUnableToPerformNotes { get; set; }
	/// <summary>
	/// Column maps the Ipaddress property onto the IPAddress column, so the property's spelling
	/// does not affect the schema.
	/// </summary>
	[Column("IPAddress")]
	[StringLength(100)]
	public string? Ipaddress { get; set; }
	[StringLength(50)]
	public string? CreatedBy { get; set; }
	/// <summary>
	/// CreatedDate and ModifiedDate are non-nullable, so their default DateTime value, which lies
	/// below the range a datetime column accepts, must be replaced before saving.
	/// </summary>
	[Column(TypeName = "datetime")]
	public DateTime CreatedDate { get; set; }
	[StringLength(50)]
	public string? ModifiedBy { get; set; }
	[Column(TypeName = "datetime")]
	public DateTime ModifiedDate { get; set; }
	/// <summary>
	/// null! only silences the nullable warning, so this reference stays null until it is set or
	/// loaded; InverseProperty pairs it with LeaveRequest.MedicalFactEmployees.
	/// </summary>
	[InverseProperty("MedicalFactEmployees")]
	public virtual LeaveRequest Leave { get; set; } = null!;
}

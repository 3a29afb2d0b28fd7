/*
 * Shapes one dashboard row for a leave request. Ids, employee and patient names, reason, case
 * status and eligibility dates come from the store, while the NotMapped members are left for code
 * to fill after reading.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace CYRODOR.OHMS.Domain.Entities;

public class LRDashboardDetails
// Leave Request Dashboard Details
{
    public int LeaveId { get; set; }
    public int ReasonId { get; set; }
    public string? EIN { get; set; }
    public string? ReasonName { get; set; }
    /// <summary>
    /// {0:d} shows these dates in the current culture's short date form, with no time.
    /// </summary>
    [DisplayFormat(DataFormatString = "{0:d}")]
    public DateTime SubmissionDate { get; set; }
    [DisplayFormat(DataFormatString = "{0:d}")]
    public DateTime? Eligibility_StartDate { get; set; }
    [DisplayFormat(DataFormatString = "{0:d}")]
    public DateTime? Eligibility_EndDate { get; set; }
    public string? CaseStatus { get; set; }
    [NotMapped]
    public int StatusId { get; set; }
    [NotMapped]
    public int ProviderId { get; set; }
    /// <summary>
    /// LNFN and FNLN default to an empty string, so they are never null unless null is assigned.
    /// </summary>
    public string LNFN { get; set; }= "";
    public string FNLN { get; set; } = "";
    public string? EmployeeName { get; set; }
    public string? PatientName { get; set; }
    [NotMapped]
    public string? EmployeeDOB { get; set; }
    public string? Relationship { get; set; }
    public string? PayrollNo { get; set; }
    #region Computed/Edited Columns
    /// <summary>
    /// None of these are read from the store, so each keeps its default until code sets it.
    /// </summary>
    [NotMapped]
    public DateTime? CreatedDate { get; set; }
    [NotMapped]
    public bool? IsHighPriority { get; set; }
    [NotMapped]
    public int DeptNo { get; set; }
    [NotMapped]
    public string? Priority { get; set; }
    [NotMapped]
    public string? Frequency { get; set; }
    [NotMapped]
    public string? Duration { get; set; }
    [NotMapped]
    public string? FMLATypeDesc { get; set; }


    #endregion
}

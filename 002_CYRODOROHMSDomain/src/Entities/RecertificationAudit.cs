/*
 * Maps rows of the AuditFMLRecertification table. Column attributes bind the database column names
 * to shorter property names, so a property can be renamed freely but changing a Column string
 * changes which column it reads.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

[Table("AuditFMLRecertification")]
public class RecertificationAudit
{
    [Key]
    [Column("AuditFMLRecertificationID")]
    public int Id { get; set; }
    [Column("Ein")]
    public string EIN { get; set; }
    [Column("FMLRecertificationID")]
    public int RecertificationId { get; set; }
    [Column("LeaveID")]
    public int LeaveId { get; set; }
    public string Frequency { get; set; }
    public string Duration { get; set; }
    [Column("DepartmentID")]
    public int DepartmentId { get; set; }
    public bool RequiredForEssentialEmployees { get; set; }
    public bool WhenLeaveDenied { get; set; }
    [Column("AdjacentToDaysoff_Holidays")]
    public bool AdjacentToDaysOffHolidays { get; set; }
    public bool IneligibleVacation { get; set; }
    public bool HRReview { get; set; }
    public bool Acknowledge { get; set; }
    public string ManagerRemarks { get; set; }
    public string HRRemarks { get; set; }
    public string CreatedBy { get; set; }
    public DateTime CreatedDate { get; set; }
    /// <summary>
    /// StatusId and the Status navigation pair by the navigation-name-plus-Id convention; the same
    /// pairing links RecertificationId to Recertification.
    /// </summary>
    [Column("FMLRecertificationStatusID")]
    public int StatusId { get; set; }
    public RecertificationStatus Status { get; set; }
    public string ProviderRemarks { get; set; }
    /// <summary>
    /// The episodic and duration counts are free-text strings while their unit fields are nullable
    /// ints, so a count can be present with no unit.
    /// </summary>
    public string EpisodicFrequencyCount { get; set; }
    public int? EpisodicWeekOrMonth { get; set; }
    public string DurationFlareupsCount { get; set; }
    public int? DurationDaysOrHours { get; set; }
    public Recertification Recertification { get; set; }
}

/*
 * Receives one result row per user. The Column attributes bind each property to an upper-case
 * result column name, so the C# names can change freely but the column names cannot.
 */
using System.ComponentModel.DataAnnotations.Schema;
namespace CYRODOR.OHMS.Domain.Entities;

/// <summary>
/// Essential Class mapping with FMLA Active Users Stored Procedure.
/// </summary>
public class FMLAActiveUser
{
    /// <summary>
    /// DepartmentNumber, BadgeNo, PayrollNo and FrequencyDuration are non-nullable ints, so those
    /// result columns must not return null.
    /// </summary>
    [Column("DEPT_NUMBER")]
    public int DepartmentNumber { get; set; }
    [Column("BADGE")]
    public int BadgeNo { get; set; }
    [Column("PRN")]
    public int PayrollNo { get; set; }
    [Column("FIRST_NAME")]
    public string? FirstName { get; set; }
    [Column("LAST_NAME")]
    public string? LastName { get; set; }
    [Column("REASON_FOR_FMLA")]
    public string? ReasonForFMLA { get; set; }
    [Column("FREQUENCY_DURATION")]
    public int FrequencyDuration { get; set; }
    [Column("LETTER_DATE")]
    public DateTime? LetterDate { get; set; }
    [Column("FMLA_STATUS")]
    public string? FmlaStatus { get; set; }
    [Column("ELIG_START_DATE")]
    public DateTime? EligibilityStartDate { get; set; }
    [Column("ELIG_END_DATE")]
    public DateTime? EligiblitlyEndDate { get; set; }
    [Column("FML_Bal")]
    public decimal? FMLBalance { get; set; }
    [Column("FML_Bal_Days")]
    public decimal? FMLBalanceDays { get; set; }
}

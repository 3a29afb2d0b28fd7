/*
 * Maps one dated line of an absence request, with optional start and end times, decimal hours and
 * an optional application group id. Several NotMapped strings carry formatted and descriptive text
 * that exists only in memory.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceDetail
{
    [Key]
    public int AbsenceDetailId { get; set; }

    [StringLength(50)]
    public int AbsenceRequestId { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? LeaveStartDate { get; set; }

    [NotMapped]
    public string LeaveDatesWithFormat { get; set; } = "";

    [NotMapped]
    [Column(TypeName = "datetime")]
    public DateTime? ActualReturnToWorkDate { get; set; }


    [NotMapped]
    public string LeaveType { get; set; } = "";

    [NotMapped]
    public string Status { get; set; } = "";

    [NotMapped]
    public string LeaveDescription { get; set; } = string.Empty;

    /// <summary>
    /// Both times are nullable, so a line can have a date but no time range.
    /// </summary>
    public TimeSpan? LeaveStartTime { get; set; }

    public TimeSpan? LeaveEndTime { get; set; }

    public string CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }

    [ForeignKey(nameof(AbsenceRequestId))]
    [InverseProperty("AbsenceDetails")]
    public virtual AbsenceRequest AbsenceRequests { get; set; }

    /// <summary>
    /// Stored as decimal(18, 2), so hours keep two decimal places; for example, 7.5 is stored as
    /// 7.50.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal? AbsenceHours { get; set; }

    public int? ApplicationGroupId { get; set; }
}

/*
 * Describes one employee row: names, status, identifiers, dates, contact data, job and department
 * data, and manager and schedule text. The StringLength attributes set each text field's maximum
 * length, and the date-typed columns store only the calendar day. Most members are nullable, but
 * MDotEIN and JobFunctions carry [Key] with column orders 0 and 1, so together they identify a
 * row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

public class EmployeeDetail
{
    public long? Id { get; set; }
    [StringLength(30)]
    public string? LastName { get; set; }
    [StringLength(16)]
    public string? FirstName { get; set; }
    [StringLength(15)]
    public string? MiddleName { get; set; }
    [StringLength(1)]
    public string? Status { get; set; }
    /// <summary>
    /// MDotEIN has no initializer, so a new instance holds null here until it is assigned, even
    /// though the type is non-nullable.
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [StringLength(6)]
    public string MDotEIN { get; set; }
    [StringLength(5)]
    public string? PayrollNo { get; set; }
    [StringLength(2)]
    public string? Paygrp { get; set; }
    public int? BadgeNo { get; set; }
    [StringLength(5)]
    public string? OccupCode { get; set; }
    public int? DeptNo { get; set; }
    [Column(TypeName = "date")]
    public DateTime? BirthDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? ServDate { get; set; }
    [Column(TypeName = "date")]
    public DateTime? TermDate { get; set; }
    [StringLength(4)]
    public string? SSN { get; set; }
    [StringLength(7)]
    public string? Pin { get; set; }
    [StringLength(100)]
    public string? Address { get; set; }
    [StringLength(23)]
    public string? City { get; set; }
    [StringLength(10)]
    public string? State { get; set; }
    [StringLength(5)]
    public string? Zip { get; set; }
    /// <summary>
    /// pen_eligdte and mxdate have no date column type, so unlike the birth, service and
    /// termination dates they keep the time of day.
    /// </summary>
    public DateTime? pen_eligdte { get; set; }
    public DateTime? mxdate { get; set; }
    [StringLength(14)]
    public string? PhoneNumber { get; set; }
    public string? Email { get; set; }
    public bool? CDLStatus { get; set; }
    /// <summary>
    /// JobFunctions has no StringLength, so the annotations put no length cap on the key's second
    /// part.
    /// </summary>
    [Key]
    [Column(Order = 1)]
    public string JobFunctions { get; set; }
    [StringLength(50)]
    public string? DepartmentName { get; set; }
    [StringLength(300)]
    public string? JobDescription { get; set; }
    [StringLength(11)]
    public string? JobRole { get; set; }
    [StringLength(50)]
    public string? union_desc { get; set; }
    [StringLength(1)]
    public string? safetys { get; set; }
    [StringLength(50)]
    public string? Schedule { get; set; }
    [StringLength(84)]
    public string? TodaysWeekTemplate { get; set; }
    [StringLength(50)]
    public string? PayrollPlus_Paygroup { get; set; }
    [StringLength(101)]
    public string? ManagerName { get; set; }
    [StringLength(50)]
    public string? ManagerEmail { get; set; }
    [StringLength(100)]
    public string? FNLN { get; set; }
    [StringLength(100)]
    public string? LNFN { get; set; }
}

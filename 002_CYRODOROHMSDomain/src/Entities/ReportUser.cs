/*
 * Holds a report user's name parts, login name, department, creator, creation date and optional
 * role id. StringLength caps FullName at 100 characters and the other strings at 50.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities;
public class ReportUser
{
    public int ReportUserID { get; set; }
    [StringLength(100)]
    public string FullName { get; set; }
    /// <summary>
    /// These four strings start empty, so a new instance has no nulls there, while FullName and
    /// Created_By can be null.
    /// </summary>
    [StringLength(50)]
    public string fname { get; set; } = string.Empty;
    [StringLength(50)]
    public string lname { get; set; } = string.Empty;
    [StringLength(50)]
    public string username { get; set; } = string.Empty;
    [StringLength(50)]
    public string dept { get; set; } = string.Empty;
    [StringLength(50)]
    public string? Created_By { get; set; }
    public DateTime Created_date { get; set; }
    public int? UserRoleId { get; set; }
    /// <summary>
    /// NotMapped: the department list is filled in memory only and never saved with the row.
    /// </summary>
    [NotMapped]
    public ICollection<ApplicationUserDept>? ApplicationUserDepts { get; set; }

}

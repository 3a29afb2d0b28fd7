/*
 * Maps an absence request, the row the other SickLeave entities point at. It holds the employee
 * Ein, department, leave source, application group, dates, notes and case status, and it owns
 * detail lines, case history and workflow rows. NotMapped properties carry extra values in memory
 * only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceRequest
{
    /// <summary>
    /// The constructor sets nothing, so the navigation collections declared here stay null on a new
    /// instance until they are assigned or loaded.
    /// </summary>
    public AbsenceRequest()
    {
    }

    [Key]
    public int AbsenceRequestId { get; set; }

    public string Ein { get; set; }

    public int DepartmentId { get; set; }

    public int LeaveSourceId { get; set; }

    public int? LeaveRequestId { get; set; }

    public int ApplicationGroupId { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public DateTime? ReturnToWorkDate { get; set; }

    public bool? IsReturntoWorkDate { get; set; }

    public bool? IsDaysoff { get; set; }

    /// <summary>
    /// EmployeeNotes is capped at 4000 non-Unicode varchar characters; AdminNotes has no length or
    /// type set.
    /// </summary>
    [StringLength(4000)]
    [Column(TypeName = "varchar(4000)")]
    public string EmployeeNotes { get; set; }

    public string AdminNotes { get; set; }

    public int AbsenceCaseStatusId { get; set; }

    public string CreatedBy { get; set; }

    public DateTime CreatedDate { get; set; }

    public string ModifiedBy { get; set; }

    public DateTime ModifiedDate { get; set; }

    public bool? IsWorkFlow { get; set; }

    public bool? IsEditable { get; set; }

    public int ActualDays { get; set; }

    public DateTime? DocumentationDueDate { get; set; }

    public DateTime? AbsenceCaseStatusUpdateDate { get; set; }

    public string AbsenceSubCaseStatusID { get; set; }

    [InverseProperty("AbsenceRequests")]
    public virtual ICollection<AbsenceDetail> AbsenceDetails { get; set; }

    [InverseProperty("AbsenceRequests")]
    public virtual ICollection<AbsenceCaseHistory> AbsenceCaseHistories { get; set; }


    /// <summary>
    /// The navigation named LeaveType holds the ApplicationGroup keyed by ApplicationGroupId.
    /// </summary>
    [ForeignKey(nameof(ApplicationGroupId))]
    [InverseProperty("AbsenceRequests")]
    public virtual ApplicationGroup LeaveType { get; set; }

    [ForeignKey(nameof(LeaveSourceId))]
    [InverseProperty("AbsenceRequests")]
    public virtual LeaveSource LeaveSource { get; set; }

    [ForeignKey(nameof(AbsenceCaseStatusId))]
    [InverseProperty("AbsenceRequests")]
    public virtual AbsenceCaseStatus AbsenceCaseStatuses { get; set; }

    public virtual ICollection<AbsWorkFlowMapping> AbsWorkFlowMappings { get; set; }

    [InverseProperty("AbsenceRequest")]
    public virtual ICollection<AbsWorkFlow> AbsWorkFlows { get; set; }

    /// <summary>
    /// NotMapped: these carry a workflow and its attachments in memory only, so saving the request
    /// does not save them through these properties.
    /// </summary>
    [NotMapped]
    public virtual ICollection<AbsWorkFlowAttachment> AbsWorkflowAttachment { get; set; } 
    [NotMapped]
    public virtual AbsWorkFlow AbsWorkFlow { get; set; }

    [NotMapped]
    public string WFAbsenceRequestIdList { get; set; }

    [NotMapped]
    public int IsDisableOverlappingValidation { get; set; }

    [NotMapped]
    public decimal PermissionHours { get; set; }

    [NotMapped]
    public int IsDisableHoursValidation { get; set; }

    [NotMapped]
    public string AbsenceSubCaseStatusReason { get; set; }

    [NotMapped]
    public string AbsenceCaseStatusDesc { get; set; }
}

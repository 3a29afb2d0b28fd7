/*
 * Holds the fields of one absence request as it passes between layers, including times, notes,
 * workflow flags and attachment entities. The audit fields fill themselves at construction, so a
 * caller that sets none of them still gets a creator, a modifier and timestamps.
 */
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class AbsenceRequestDTO
    {
        public int AbsenceRequestId { get; set; }
        public string Ein { get; set; }
        public int DepartmentId { get; set; }
        public int LeaveSourceId { get; set; }
        public int AbsenceCaseStatusId { get; set; }
        public int? EmployeeTypeId { get; set; }
        public int ApplicationGroupId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool? IsDaysoff { get; set; }
        public TimeSpan? StartTime { get; set; }
        public TimeSpan? EndTime { get; set; }
        public string EmployeeNotes { get; set; }
        public string AdminNotes { get; set; }
        public int OriginalFMLRequestId { get; set; }
        public bool? IsWorkFlow { get; set; }
        /// <summary>
        /// Both user fields default to "System", and both dates default to DateTime.Now, read from
        /// the local clock once when the object is built, not when it is saved.
        /// </summary>
        public string CreatedBy { get; set; } = "System";
        public DateTime CreatedDate { get; set; } = DateTime.Now;
        public string ModifiedBy { get; set; } = "System";
        public DateTime ModifiedDate { get; set; } = DateTime.Now;

        public string AbsenceRequestIds { get; set; }
        public int AbsworkFlowId { get; set; }
        /// <summary>
        /// Not initialized, so it is null until assigned and callers must check it before adding
        /// attachments.
        /// </summary>
        public virtual ICollection<AbsWorkFlowAttachment> AbsWorkflowAttachment { get; set; }
        public DateTime? ReturnToWorkDate { get; set; }
        public bool? IsReturnToWorkDate { get; set; }
    }
}

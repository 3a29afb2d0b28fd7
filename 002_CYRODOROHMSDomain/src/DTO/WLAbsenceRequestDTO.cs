/*
 * Holds one absence request case keyed by AbsenceRequestId, with its workflow id, EIN, admin
 * notes, case status and sub-status reason, audit fields and the AbsenceRequest entities in its
 * workflow.
 */
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Domain.DTO
{
 public class WLAbsenceRequestDTO
    {
        [Key]
        public int AbsenceRequestId { get; set; }
        public int AbsWorkFlowId { get; set; }
        public string? Ein { get; set; }
        public string? AdminNotes { get; set; }
        public int? AbsenceCaseStatusId { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public string? ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until set.
        /// </summary>
        public List<AbsenceRequest> WFAbsenceRequest { get; set; }
        public string? AbsenceSubCaseStatusReason { get; set; }

    }
}

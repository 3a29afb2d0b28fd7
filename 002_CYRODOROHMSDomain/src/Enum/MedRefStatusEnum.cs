/*
 * Lists medical referral statuses numbered 1 to 12 with display labels. They cover where a case
 * was referred, evaluation progress, return to work, closing states and the role that submitted
 * the referral.
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum MedRefStatusEnum
    {
        [EnumDisplayName(DisplayName = "Referred to Medical Director")]
        ReferredtoMedicalDirector = 1,
        [EnumDisplayName(DisplayName = "Referred to Disability")]
        ReferredtoDisability = 2,
        [EnumDisplayName(DisplayName = "Appointment Scheduled")]
        AppointmentScheduled = 3,
        [EnumDisplayName(DisplayName = "Pending Evaluation")]
        PendingEvaluation = 4,
        [EnumDisplayName(DisplayName = "Pending")]
        Pending = 5,
        [EnumDisplayName(DisplayName = "Evaluation Complete")]
        EvaluationComplete = 6,
        [EnumDisplayName(DisplayName = "Returned to Work")]
        ReturnedtoWork = 7,
        /// <summary>
        /// Cancelled (8) and Closed (9) are two distinct ending values, and each must be named
        /// wherever an ended referral is tested.
        /// </summary>
        [EnumDisplayName(DisplayName = "Cancelled")]
        Cancelled = 8,
        [EnumDisplayName(DisplayName = "Closed")]
        Closed = 9,
        /// <summary>
        /// Values 10 to 12 show the submitting role in their labels and follow the closing states
        /// rather than preceding them.
        /// </summary>
        [EnumDisplayName(DisplayName = "Employee Submitted")]
        EmployeeSubmitted = 10,
        [EnumDisplayName(DisplayName = "Admin Submitted")]
        AdminSubmitted = 11,
        [EnumDisplayName(DisplayName = "Manager Submitted")]
        ManagerSubmitted = 12,
    }
}

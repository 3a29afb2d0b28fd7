/*
 * Lists the statuses an absence case can hold, each with a numeric value and a display label from
 * EnumDisplayName. The label may differ from the member name in spacing or punctuation, as
 * ClosedManual shows as "Closed(Manual)" and ReferedtoFMLA as "Referred to FMLA".
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum AbsenceCaseStatusEnum
    {
        [EnumDisplayName(DisplayName = "Employee Submitted")]
        EmployeeSubmitted = 1,
        [EnumDisplayName(DisplayName = "Admin Submitted")]
        AdminSubmitted = 2,
        [EnumDisplayName(DisplayName = "Viewed")]
        Viewed = 3,
        [EnumDisplayName(DisplayName = "In Review")]
        InReview = 4,
        [EnumDisplayName(DisplayName = "Processed")]
        Processed = 5,
        /// <summary>
        /// ClosedManual (6), ClosedExhausted (13) and ClosedAuto (16) are separate values, so a
        /// test for a closed case has to name each of them.
        /// </summary>
        [EnumDisplayName(DisplayName = "Closed(Manual)")]
        ClosedManual = 6,
        [EnumDisplayName(DisplayName = "Undocumented")]
        Undocumented = 7,
        [EnumDisplayName(DisplayName = "AWOL")]
        AWOL = 8,
        [EnumDisplayName(DisplayName = "Cancelled")]
        Cancelled = 9,
        [EnumDisplayName(DisplayName = "Cancel Requested")]
        CancelRequested = 10,
        [EnumDisplayName(DisplayName = "Admin Review")]
        AdminReview = 11,
        [EnumDisplayName(DisplayName = "Pending Employee")]
        PendingEmployee = 12,
        [EnumDisplayName(DisplayName = "Closed Exhausted")]
        ClosedExhausted = 13,
        [EnumDisplayName(DisplayName = "Active")]
        Active = 14,
        [EnumDisplayName(DisplayName = "Exception")]
        Exception = 15,
        [EnumDisplayName(DisplayName = "Closed(Auto)")]
        ClosedAuto = 16,
        /// <summary>
        /// Values jump from 16 to 19, so casting 17 or 18 to this enum gives a value with no member
        /// name and no display label.
        /// </summary>
        [EnumDisplayName(DisplayName = "Document Submitted")]
        DocumentSubmitted = 19,
        [EnumDisplayName(DisplayName = "Referred to FMLA")]
        ReferedtoFMLA = 20,
        [EnumDisplayName(DisplayName = "FMLA")]
        FMLA = 21,
        [EnumDisplayName(DisplayName = "Pending FMLA")]
        PendingFMLA = 22,
        /// <summary>
        /// Values 23 to 27 carry labels that begin with "Medical-", a prefix the member names drop.
        /// </summary>
        [EnumDisplayName(DisplayName = "Medical-Appointment scheduled")]
        MedicalAppointmentScheduled = 23,
        [EnumDisplayName(DisplayName = "Medical-Waiting for Report")]
        MedicalWaitingforReport = 24,
        [EnumDisplayName(DisplayName = "Medical-No Show")]
        MedicalNoShow = 25,
        [EnumDisplayName(DisplayName = "Medical-Employee Dispute")]
        MedicalEmployeeDispute = 26,
        [EnumDisplayName(DisplayName = "Medical-Pending")]
        MedicalPending = 27,
        [EnumDisplayName(DisplayName = "Waiting to Close")]
        WaitingToClose = 28,
        [EnumDisplayName(DisplayName = "Qualified")]
        Qualified = 29,
        [EnumDisplayName(DisplayName = "Not Qualified")]
        NotQualified = 30,
        [EnumDisplayName(DisplayName = "Date Extended")]
        DateExtended = 31,
        /// <summary>
        /// Pending, at 32, is the highest value, and members run in ascending order from 1.
        /// </summary>
        [EnumDisplayName(DisplayName = "Pending")]
        Pending = 32,
    }
}

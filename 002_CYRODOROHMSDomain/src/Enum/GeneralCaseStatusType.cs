/*
 * Lists general case statuses with display labels. Members are not declared in value order, so a
 * member's position says nothing about its number.
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum GeneralCaseStatusType
    {
        [EnumDisplayName(DisplayName = "Employee Submitted")]
        EmployeeSubmitted = 1,
        [EnumDisplayName(DisplayName = "Duplicate")]
        Duplicate = 2,
        [EnumDisplayName(DisplayName = "Cancelled")]
        Cancelled = 3,
        /// <summary>
        /// Undocumentd is 5 but is declared before SendtoHCPReview at 4, and its label reads
        /// "Undocumented".
        /// </summary>
        [EnumDisplayName(DisplayName = "Undocumented")]
        Undocumentd = 5,
        [EnumDisplayName(DisplayName = "Sent to HCP Review")]
        SendtoHCPReview = 4,
        /// <summary>
        /// ResenttoHCPReview is 16 and sits beside SendtoHCPReview rather than in value order.
        /// </summary>
        [EnumDisplayName(DisplayName = "Resent to HCP Review")]
        ResenttoHCPReview = 16,
        [EnumDisplayName(DisplayName = "HCP Application Complete")]
        HCPApplicationComplete = 6,
        [EnumDisplayName(DisplayName = "Active")]
        Active = 7,
        [EnumDisplayName(DisplayName = "Closed")]
        Closed = 10,
        [EnumDisplayName(DisplayName = "Closed Exhausted")]
        ClosedExhausted = 11,
        [EnumDisplayName(DisplayName = "Denied")]
        Denied = 12,
        [EnumDisplayName(DisplayName = "Approved")]
        Approved = 14,
        [EnumDisplayName(DisplayName = "HCP Waiting for Registration")]
        HCPWaitingforRegistration = 17,
        /// <summary>
        /// No member uses 8, 9, 13, 15, 19 or 20, so casting those numbers gives unnamed values.
        /// </summary>
        [EnumDisplayName(DisplayName = "Closed EndDate")]
        ClosedEndDate = 18,
        [EnumDisplayName(DisplayName = "Pending Employee Action")]
        PendingEmployeeAction = 22,
        [EnumDisplayName(DisplayName = "Pending")]
        Pending = 21,
        [EnumDisplayName(DisplayName = "Closed HCP")]
        ClosedHCP = 23,      
        /// <summary>
        /// NullORLegacy uses 99, far above every other value, and shows as "Null/Legacy".
        /// </summary>
        [EnumDisplayName(DisplayName = "Null/Legacy")]
        NullORLegacy = 99,
        [EnumDisplayName(DisplayName = "Recertification Approved")]
        RecertificationApproved = 24,
        [EnumDisplayName(DisplayName = "Recertification Denied")]
        ReCertificationDenied = 25
    }
}

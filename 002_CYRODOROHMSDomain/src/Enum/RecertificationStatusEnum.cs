/*
 * Lists recertification statuses numbered 1 to 10 with display labels. They run from submission
 * and review through pending, closed, cancelled, approved and denied states to the HCP stage.
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum RecertificationStatusEnum
    {
        [EnumDisplayName(DisplayName = "Submitted")]
        Submitted = 1,
        [EnumDisplayName(DisplayName = "In Review")]
        InReview = 2,
        [EnumDisplayName(DisplayName = "Pending")]
        Pending = 3,
        [EnumDisplayName(DisplayName = "Closed")]
        Closed = 4,
        [EnumDisplayName(DisplayName = "Cancelled")]
        Cancelled = 5,
        [EnumDisplayName(DisplayName = "Approved")]
        Approved = 6,
        [EnumDisplayName(DisplayName = "Denied")]
        Denied = 7,
        /// <summary>
        /// Values 8 to 10 cover the HCP stage: sending, resending and completion.
        /// </summary>
        [EnumDisplayName(DisplayName = "Sent to HCP Referral")]
        SenttoHCPReferral = 8,
        [EnumDisplayName(DisplayName = "Resent to HCP Recertification")]
        ResenttoHCPRecertification = 9,
        [EnumDisplayName(DisplayName = "HCP Recertification Complete")]
        HCPCertificationCompleted = 10
    }
}

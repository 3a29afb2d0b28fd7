/*
 * Uses the same member names and values 30, 40 and 60 as HCPCaseStatus and differs only in the
 * completed label, "HCP Recertification Completed".
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum HCPRecertificationCaseStatus
    {
        [EnumDisplayName(DisplayName = "-- All --")]
        HCPStatusAll = 30,
        [EnumDisplayName(DisplayName = "In Progress")]
        HCPInProgress = 40,
        [EnumDisplayName(DisplayName = "HCP Recertification Completed")]
        HCPCompleted = 60
    }
    
}

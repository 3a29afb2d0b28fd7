/*
 * Holds three HCP case filter values, 30, 40 and 60, where 30 is labelled "-- All --" rather than
 * naming a single status.
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum HCPCaseStatus
    {
        [EnumDisplayName(DisplayName = "-- All --")]
        HCPStatusAll = 30,
        [EnumDisplayName(DisplayName = "In Progress")]
        HCPInProgress = 40,
        [EnumDisplayName(DisplayName = "Completed")]
        HCPCompleted = 60,
    }
}

/*
 * Numbers the five leave sources 1 to 5 with display labels; its values match LeaveSouceType in
 * the Common namespace, so the two can be cast between by number.
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum LeaveSourceEnum
    {
        [EnumDisplayName(DisplayName = "Employee")]
        Employee = 1,
        [EnumDisplayName(DisplayName = "Admin")]
        Admin = 2,
        [EnumDisplayName(DisplayName = "Case Manager")]
        CaseManager = 3,
        [EnumDisplayName(DisplayName = "Supervisor")]
        Supervisoer = 4,
        [EnumDisplayName(DisplayName = "Background")]
        Background = 5
    }
}

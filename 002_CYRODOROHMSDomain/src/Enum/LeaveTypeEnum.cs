/*
 * Numbers the four leave types 1 to 4; Fmla carries the uppercase label "FMLA".
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum LeaveTypeEnum
    {
        [EnumDisplayName(DisplayName = "Sick Leave")]
        SickLeave = 1,
        [EnumDisplayName(DisplayName = "FMLA")]
        Fmla = 2,
        [EnumDisplayName(DisplayName = "Personal")]
        Personal = 3,
        [EnumDisplayName(DisplayName = "Vacation")]
        Vacation = 4
    }
}

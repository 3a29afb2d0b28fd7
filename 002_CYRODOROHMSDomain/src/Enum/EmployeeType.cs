/*
 * Lists four employee categories numbered 1 to 4, each with a display label; NonOperator shows as
 * "Non-Operator" and WeeklyOperator as "Weekly Operator".
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum EmployeeType
    {
        [EnumDisplayName(DisplayName = "Operator")]
        Operator = 1,
        [EnumDisplayName(DisplayName = "Non-Operator")]
        NonOperator = 2,
        [EnumDisplayName(DisplayName = "Weekly Operator")]
        WeeklyOperator = 3,
        [EnumDisplayName(DisplayName = "Exception")]
        Exception = 4,
    }

}

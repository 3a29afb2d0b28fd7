/*
 * Gives the two units a duration is counted in: hours (1) and days (2).
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum Duration
    {
        Hours = 1,
        Days = 2
    }
}

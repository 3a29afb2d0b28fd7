/*
 * Names three frequency periods numbered from 3 rather than 1: day (3), week (4) and month (5).
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum Frequency
    {
        Day=3,
        Week=4,
        Month=5
    }
}

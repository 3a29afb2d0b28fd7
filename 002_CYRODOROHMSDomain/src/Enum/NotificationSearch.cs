/*
 * Chooses which field a notification search matches: name (1), EIN (2) or subject (3).
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum NotificationSearch
    {
        Name=1, 
        EIN=2, 
        Subject=3
    }
}

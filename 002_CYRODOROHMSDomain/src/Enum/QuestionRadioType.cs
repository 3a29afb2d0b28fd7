/*
 * Yes is 0 and No is 1, the reverse of reading 1 as true.
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum QuestionRadioType
    {
        Yes=0,
        No=1
    }
}

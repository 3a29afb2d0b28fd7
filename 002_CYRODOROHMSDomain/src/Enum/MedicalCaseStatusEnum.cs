/*
 * Lists medical case statuses 1 to 7 with labels; the EmployeeDispute label has no space, and
 * SubStatusFMLA shows as "Sub Status(FMLA)".
 */
using System;

namespace CYRODOR.OHMS.Domain.Enum
{
    public enum MedicalCaseStatusEnum
    {
        /// <summary>
        /// Values 1 to 4 have close counterparts in AbsenceCaseStatusEnum at 23 to 26, whose labels
        /// add a "Medical-" prefix.
        /// </summary>
        [EnumDisplayName(DisplayName = "Appointment Scheduled")]
        AppointmentScheduled = 1,
        [EnumDisplayName(DisplayName = "Waiting for Report")]
        WaitingForReport = 2,
        [EnumDisplayName(DisplayName = "No Show")]
        NoShow = 3,
        [EnumDisplayName(DisplayName = "EmployeeDispute")]
        EmployeeDispute = 4,
        [EnumDisplayName(DisplayName = "Sub Status(FMLA)")]
        SubStatusFMLA = 5,
        [EnumDisplayName(DisplayName = "Referred to FMLA")]
        ReferredToFMLA = 6,
        [EnumDisplayName(DisplayName = "FMLA")]
        FMLA = 7
    }
}

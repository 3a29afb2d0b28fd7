/*
 * Pairs a sub case status code and reason with an optional case status id; it declares no key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceSubCaseStatus
{
    public int? AbsenceCaseStatusId { get; set; }

    public string AbsenceSubCaseStatusID { get; set; }

    public string AbsenceSubCaseStatusReason { get; set; }
}

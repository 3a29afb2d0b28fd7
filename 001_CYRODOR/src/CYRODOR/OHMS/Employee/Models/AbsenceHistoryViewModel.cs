/*
 * Pairs one absence identifier with the list of its case history entries.
 */
using System.Collections.Generic;
using CYRODOR.OHMS.Domain.Entities.SickLeave;

namespace CYRODOR.OHMS.Employee.Models
{
    public class AbsenceHistoryViewModel
    {
        public int AbsenceId { get; set; }
        public List<AbsenceCaseHistory> AbsenceHistory { get; set; }
    }
}

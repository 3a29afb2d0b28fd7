/*
 * Absence request form for personal leave. It adds no fields to the shared base and only fixes
 * ApplicationGroupId to the personal group.
 */
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using CYRODOR.OHMS.Domain.DTO;
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Employee.Models
{
    public class PLRequestViewModel : BaseAbsenceViewModel
    {
        public PLRequestViewModel()
        {
            this.ApplicationGroupId = (int)Constants.ApplicationGroups.Personal;
        }
        
    }
}

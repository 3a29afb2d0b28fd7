/*
 * Absence request form for FMLA-linked absences. The constructor fixes ApplicationGroupId to the
 * FMLA group. The employee picks one of FMLAActiveCases, and its id goes in OriginalFMLRequestId.
 */
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain;
using CYRODOR.OHMS.Employee.Helpers;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CYRODOR.OHMS.Employee.Models
{
    public class FMLRequestViewModel : BaseAbsenceViewModel
    {
        public FMLRequestViewModel()
        {
            this.ApplicationGroupId = (int)Constants.ApplicationGroups.FMLA;
        }
        /// <summary>
        /// Nullable, so Required rejects a form posted without a case choice.
        /// </summary>
        [Required(ErrorMessage = "Please choose the FMLA Case to associate this absence")]
        public int? OriginalFMLRequestId { get; set; }
        public List<LRDashboardDetails> FMLAActiveCases { get; set; }
        public DateTime? SelectedStartDate { get; set; }
        public DateTime? SelectedEnddate { get; set; }
        public string SelectedDescription { get; set; }
        public int SelectedLeaveType { get; set; }
    }
}

/*
 * Holds FAQ entries in two lists and a leave-type dropdown built from Lleavetype. Only
 * FMLEmployeeFAQList is created by the constructor, so SLEmployeeFAQList stays null until
 * assigned.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using CYRODOR.OHMS.Domain.Entities;
using System.Collections.Generic;
using System.Linq;

namespace OHMSEmployee.Models
{
    public class EmployeeFAQViewModel
    {
        public List<EmployeeFAQ> FMLEmployeeFAQList { get; set; }
        public List<EmployeeFAQ> SLEmployeeFAQList { get; set; }

        public int FMLQuestionCount { get; set; }


        public EmployeeFAQViewModel()
        {
            this.FMLEmployeeFAQList = new List<EmployeeFAQ>();

        }

        //a list of all leavetypes
        public List<ApplicationGroup> Lleavetype { get; set; }

        //the modid specified by the user
        public int ModuleId { get; set; }
        public IEnumerable<SelectListItem> LmoduleItems
        {

            get
            {
                if(Lleavetype==null) { return null; }
                var item = Lleavetype.Select(f => new SelectListItem
                {
                    Value = f.ApplicationGroupId.ToString(),
                    Text = f.ApplicationGroupName
                });

                // Unlike the other leave-type dropdowns here, no placeholder is prepended. ToList
                // builds the options once per read, and null comes back while Lleavetype is unset.
                return item.ToList();
            }
        }
    }


}

/*
 * Backs an add-provider page. The constructor fills a search-field dropdown and creates an empty
 * provider search result model, so a view can render both before any search runs.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace OHMSEmployee.Models
{
    public class AddProviderViewModel
    {
        public AddProviderViewModel()
        {
            List<SelectListItem> parameterlist = new List<SelectListItem>();
            // The placeholder comes first, carries an empty value and is preselected, so an
            // unchanged form posts an empty string.
            parameterlist.Add(new SelectListItem { Text = "- Select -", Value = "", Selected = true });

          
            var firstName = "First Name";
            var lastName = "Last Name";
            var facilityName = "Facility Name";
            var state = "State";

            // Each option's Value equals its label, so a posted choice is the label text itself,
            // for example "Facility Name".
            parameterlist.Add(new SelectListItem { Text = firstName, Value = firstName });
            parameterlist.Add(new SelectListItem { Text = lastName, Value = lastName });
            parameterlist.Add(new SelectListItem { Text = facilityName, Value = facilityName });
            parameterlist.Add(new SelectListItem { Text = state, Value = state });

            ParameterList = parameterlist.ToList();

            ProviderSearch = new ProviderSearchListViewModel();
        }
        public List<SelectListItem> ParameterList { get; set; }

        public string addprovider { get; set; }
        public string providers { get; set; }

        public ProviderDetailsDTO ProviderDetails { get; set; }

        public ProviderSearchListViewModel ProviderSearch { get; set; }

        public string hdnStrings { get; set; }
     
    }
}

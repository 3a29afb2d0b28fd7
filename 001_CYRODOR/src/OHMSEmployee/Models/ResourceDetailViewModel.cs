/*
 * Carries resource details and a leave-type filter dropdown built from Lleavetype, with an "All"
 * option first. The dropdown is null while Lleavetype is unset.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using System.Collections.Generic;
using System.Linq;
using X.PagedList;

namespace OHMSEmployee.Models
{
    public class ResourceDetailViewModel
    {
        public List<ResourceDetail> LresourceDetails { get; set; }

        //a list of all leavetypes
        public List<ApplicationGroup> Lleavetype { get; set; }

        //the modid specified by the user
        public int LeaveTypeId { get; set; }
        public IEnumerable<SelectListItem> LmoduleItems
        {

            get
            {
                if (Lleavetype == null) { return null; }
                var item = Lleavetype.Select(f => new SelectListItem
                {
                    Value = f.ApplicationGroupId.ToString(),
                    Text = f.ApplicationGroupName
                });

                // Choosing "All" binds 0 to LeaveTypeId, the same value the non-nullable int holds
                // when nothing is bound. For example, groups 2 and 5 give options 0, 2 and 5.
                return DefaultItems.Concat(item);
            }
        }

        public IEnumerable<SelectListItem> DefaultItems
        {
            get
            {
                return Enumerable.Repeat(new SelectListItem
                {
                    Value = "0",
                    Text = "All"
                }, 1);


            }
        }


        public ResourceDetailViewModel()
        {

        }
    }


}

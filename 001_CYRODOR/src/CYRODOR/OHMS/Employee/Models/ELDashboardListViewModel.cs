/*
 * Carries the employee leave dashboard's sort, page size, paging and filter state plus one page of
 * dashboard rows between controller and view. The leave-type dropdown is built on demand from
 * LeaveTypeLst.
 */
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain.DTO;
using Microsoft.AspNetCore.Http;
using System;
using X.PagedList;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using CYRODOR.OHMS.Domain;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Linq;

namespace CYRODOR.OHMS.Employee.Models
{   
    public class ELDashboardListViewModel
    {
        public string  Sort { get; set; } = string.Empty;
        public string PageSize { get; set; } = string.Empty;
        public string LeaveType { get; set; } = string.Empty;
        /// <summary>
        /// Both filter selectors start at "0" with empty values, so they are never null before
        /// binding.
        /// </summary>
        public ELDashboardListViewModel()
        {
            this.FilterBy = "0";
            this.FilterValue = string.Empty;
            this.RecordStatusFilterBy = "0";
            this.RecordStatusFilterValue = string.Empty;
        }
        public int? Page { get; set; }
        public PagingInfo PagingInfo { get; set; }
        public StaticPagedList<AbsenceEmployeeDashboardDTO> LeaveRequestList { get; set; }
        public string HAHours { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? ServiceDate { get; set; } 
        
        public int TotalPages { get; set; }
        public int CurrentPage { get; set; }
    
        public string FilterBy { get; set; }
        public string FilterValue { get; set; }

        public string RecordStatusFilterBy { get; set; }
        public string RecordStatusFilterValue { get; set; }

        public List<ApplicationGroup> LeaveTypeLst { get; set; }

        /// <summary>
        /// Returns null while LeaveTypeLst is unset. Otherwise it returns the "- All Absence -"
        /// item, which has an empty value, followed by one item per application group, with the
        /// group id as value and its name as text. For example, two groups yield three items.
        /// </summary>
        public IEnumerable<SelectListItem> LeaveTypes
        {
            get
            {
                return LeaveTypeLst == null ? null :
                    DefaultLeaveTypeItems?.Concat(LeaveTypeLst.Select(f => new SelectListItem
                    {
                        Value = f.ApplicationGroupId.ToString(),
                        Text = f.ApplicationGroupName
                    }));
            }
        }

        /// <summary>
        /// A new single-item sequence is built on every read, so changes made to a returned item
        /// are not kept.
        /// </summary>
        public IEnumerable<SelectListItem> DefaultLeaveTypeItems
        {
            get
            {
                return Enumerable.Repeat(new SelectListItem
                {
                    Value = "",
                    Text = "- All Absence -"
                }, 1);
            }
        }

        public int LeaveTypeSelected { get; set; }
    }
}

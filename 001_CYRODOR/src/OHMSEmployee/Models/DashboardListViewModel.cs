/*
 * Holds sort, page-size, paging and filter state for the dashboard leave-request list, along with
 * one page of rows in a StaticPagedList.
 */
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using X.PagedList;
using OHMSEmployee.Helpers;

namespace OHMSEmployee.Models
{
    public class DashboardListViewModel
    {
        public string Sort { get; set; } = string.Empty;
        public string PageSize { get; set; } = string.Empty;

        public int? Page { get; set; }

        public PagingInfo PagingInfo { get; set; }

        public StaticPagedList<LRDashboardDetails> LeaveRequestList { get; set; }


        /// <summary>
        /// Both filter selectors start at "0" and both filter values at empty strings, so these
        /// four properties are not null right after construction.
        /// </summary>
        public DashboardListViewModel()
        {
            this.FilterBy = "0";
            this.FilterValue = string.Empty;
            this.RecordStatusFilterBy = "0";
            this.RecordStatusFilterValue = string.Empty;
        }

        public int TotalPages { get; set; }

        public int CurrentPage { get; set; }

        public string FilterBy { get; set; }
        public string FilterValue { get; set; }
        public string RecordStatusFilterBy { get; set; }
        public string RecordStatusFilterValue { get; set; }

    }
}

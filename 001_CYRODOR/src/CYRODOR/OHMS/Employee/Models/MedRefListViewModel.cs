/*
 * Carries one page of medical referral dashboard rows, with the page size, requested page, paging
 * info, and total and current page numbers.
 */
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain.DTO;
using X.PagedList;

namespace CYRODOR.OHMS.Employee.Models
{
    public class MedRefListViewModel
    {
        public string PageSize { get; set; } = string.Empty;
        public int? Page { get; set; }
        public PagingInfo PagingInfo { get; set; }
        public StaticPagedList<MedRefEmployeeDashboardDTO> MedRefRequestList { get; set; }
        public int TotalPages { get; set; }
        public int CurrentPage { get; set; }
    }

}

/*
 * Holds one page of provider search results with its paging metadata, plus the chosen filter field
 * and value. All of these stay null until set.
 */
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using System.ComponentModel.DataAnnotations;
using X.PagedList;

namespace OHMSEmployee.Models
{
    public class ProviderSearchListViewModel
    {
        public PagingInfo PagingInfo { get; set; }
        public IPagedList<ProviderDetailsDTO> ProviderList { get; set; }

        public string FilterBy { get; set; }
        public string FilterValue { get; set; }

        public ProviderSearchListViewModel()
        {
          
        }
    }
}

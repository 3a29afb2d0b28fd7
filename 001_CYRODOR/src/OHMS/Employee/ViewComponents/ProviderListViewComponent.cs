/*
 * Renders the searchable, paged provider list for the FMLA pages. InvokeAsync calls
 * GetProvidersAsync, which normalizes the filter inputs, asks the employee API for one page of
 * providers, and wraps the result with the paging data parsed from the response headers.
 * InvokeAsync then copies that list and paging info, along with the raw sort and search values,
 * into the view model for the partial.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using OHMSEmployee.Helpers;
using CYRODOR.OHMS.Employee.Models;
using Newtonsoft.Json;
using OHMS.Employee.Interface;
using OHMSEmployee.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using X.PagedList;

namespace OHMS.Employee.ViewComponents
{
    public class ProviderListViewComponent : ViewComponent
    {

        public ProviderListViewComponent(IHttpClient Client, IConfiguration config)
        {
            this.Client = Client.GetEmployeeControllerClient();
            this.Configuration = config;
        }


        public HttpClient Client { get; }
        public IConfiguration Configuration { get; }

        public async Task<IViewComponentResult> InvokeAsync(string sort, string search, int? page)
        {
            var providers = await GetProvidersAsync(sort, search, page);

            var providerSearch = new ProviderSearchListViewModel
            {
                FilterBy = sort,
                FilterValue = search,
                ProviderList = providers.ProviderSearch.ProviderList,
                PagingInfo = providers.ProviderSearch.PagingInfo

            };



            return View("~/Views/FMLA/_ProviderList.cshtml", providerSearch);
        }


        public async Task<OHMSEmployee.Models.AddProviderViewModel> GetProvidersAsync(string sort, string search, int? page)
        {
            var pageNumber = page ?? 1;
            var model = new OHMSEmployee.Models.AddProviderViewModel();

            // Null sort and search become empty strings, and sort is dropped when there is no
            // search text. For example, sort "name" with no search sends both sort= and search=
            // empty.
            sort = string.IsNullOrEmpty(sort) ? "" : sort;
            search = string.IsNullOrEmpty(search) ? "" : search;
            if (search == "")
            {
                sort = "";
            }

            var pageSize = 10;

            // ProviderDefaultPageSize overrides the default of 10; Convert.ToInt16 throws if the
            // setting is not a number in Int16 range.
            if (Configuration["ProviderDefaultPageSize"] != null)
            {
                pageSize = Convert.ToInt16(Configuration["ProviderDefaultPageSize"]);
            }

            var res = await Client.GetAsync("providers?sort=" + Uri.EscapeDataString(sort) + "&search=" + Uri.EscapeDataString(search) + "&page=" + pageNumber.ToString() + "&pageSize=" + pageSize.ToString());

            if (res.IsSuccessStatusCode)
            {
                var result = await res.Content.ReadAsStringAsync();
                var paging = HeaderParser.FindAndParsePagingInfo(res.Headers);
                var providerlst = JsonConvert.DeserializeObject<IEnumerable<ProviderDetailsDTO>>(result);

                // StaticPagedList holds just this page's items while reporting the server's page
                // number, size and total count, so the pager can render links for every page.
                var providerlist = new StaticPagedList<ProviderDetailsDTO>(providerlst, paging.CurrentPage, paging.PageSize, paging.TotalCount);
                model.ProviderSearch.PagingInfo = paging;
                model.ProviderSearch.ProviderList = providerlist;

            }


            // On a failed status the model comes back untouched, so ProviderSearch holds whatever
            // AddProviderViewModel sets up itself.
            return model;


        }


    }
}

/*
 * Renders the signed-in employee's leave-request dashboard. It requests one sorted page of rows
 * from the employee API, reads the page number, size and total from the X-Pagination header, and
 * wraps the rows in a StaticPagedList for the _EmpDashboard view. A failed request yields an empty
 * first page instead.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using CYRODOR.OHMS.Domain.Entities;
using OHMS.Employee.Interface;
using Newtonsoft.Json;
using OHMSEmployee.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using X.PagedList;
using Microsoft.AspNetCore.Authorization;
using Serilog;
using OHMSEmployee.Helpers;

namespace OHMSEmployee.ViewComponents
{
    public class EmpDashboardViewComponent : ViewComponent
    {
        public EmpDashboardViewComponent(IHttpClient client)
        {
            Client = client.GetEmployeeControllerClient();
        }
        public HttpClient Client { get; }

        /// <summary>
        /// A missing page means page 1, and a missing or empty sort means "leaveid_desc". The user
        /// name goes into the query as the ein parameter, while only sort is URL-escaped.
        /// </summary>
        public async Task<IViewComponentResult> InvokeAsync(string sort, int? page)
        {
            ViewBag.UserName = User.Identity?.Name;
            var CurrentPage = page ?? 1;
            sort = String.IsNullOrEmpty(sort) ? "leaveid_desc" : sort;
            ViewBag.CurrentSort = sort;

            DashboardListViewModel model = new DashboardListViewModel();

            // Call *asynchronously* and await the response.


                var res =  await Client.GetAsync("EmployeeLeaveRequest?page=" + CurrentPage + "&sort=" + Uri.EscapeDataString(sort) + "&ein=" + User.Identity?.Name);



                if (res.IsSuccessStatusCode)
                {
                    var json = await res.Content.ReadAsStringAsync();

                    var pagingInfo = HeaderParser.FindAndParsePagingInfo(res.Headers);

                    var rows = JsonConvert.DeserializeObject<IEnumerable<LRDashboardDetails>>(json);

                    // StaticPagedList holds just the rows returned but reports the header's total
                    // count, so the pager can show every page.
                    var pagedList = new StaticPagedList<LRDashboardDetails>(rows, pagingInfo.CurrentPage, pagingInfo.PageSize, pagingInfo.TotalCount);

                    model.PagingInfo = pagingInfo;

                    model.LeaveRequestList = pagedList;

                }
                else
                {

                    var noRows = new List<LRDashboardDetails>();
                    // An empty page 1 of size 10 with a total of zero, together with a PagingInfo
                    // forced to one page, still gives the view a pager to render.
                    var pagedList = new StaticPagedList<LRDashboardDetails>(noRows, 1, 10, 0);

                    model.LeaveRequestList = pagedList;
                    model.PagingInfo = new PagingInfo(0, 1, 1, 10, "", "") { TotalPages = 1, CurrentPage = 1 };


                }

      


            return View("~/Views/FMLA/_EmpDashboard.cshtml", model);

        }


    }

}

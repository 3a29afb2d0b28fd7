/*
 * Renders one employee's past leave requests as a sortable, paged HTML table. Each row links to
 * the case's details, documents and history, and the page also carries two modal containers and
 * the script that drives them. ExecuteAsync writes the markup top to bottom: it reads
 * ViewBag.CurrentSort to build the header sort links, Model.LeaveRequestList for the rows, and
 * Model.PagingInfo to decide whether to show a pager. The injected Html and Url helpers must be
 * set before ExecuteAsync runs, because every link and the pager are built through them.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using OHMSEmployee.Models;
    using X.PagedList;
    using X.PagedList.Mvc.Core;
    using X.PagedList.Web.Common;

    /// <summary>
    /// The page is bound to DashboardListViewModel, whose LeaveRequestList supplies the rows and
    /// whose PagingInfo supplies the page counts.
    /// </summary>
    internal sealed class Views_FMLA__EmpDashboard : RazorPage<DashboardListViewModel>
    {
#pragma warning disable 1998
        /// <summary>
        /// Writes every piece of output synchronously, in the order it appears in the page; nothing
        /// is awaited.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n    <div");
            BeginWriteAttribute("class", " class=\"", 123, "\"", 131, 0);
            EndWriteAttribute();
            WriteLiteral(" id=\"fmlleavediv\">\r\n\r\n        <div class=\"card my-5\">\r\n            ");
            // Puts the current sort key in a hidden "sort" field; if ViewBag.CurrentSort is
            // missing or not a string, the "as string" cast passes null.
            Write(Html.Hidden("sort", ViewBag.CurrentSort as string));
            WriteLiteral(@"
            <div class=""card-header"">
                Past Leave Requests
            </div>

            <div class=""table-responsive"">
                <table class=""table table-hover table-striped"">
                    <tr  class=""table-header"">
                        <th>
                            ");
            // Each header link toggles its column. If the current sort is exactly "leaveid", the
            // link asks for "leaveid_DESC"; any other value, including "leaveid_DESC" or null,
            // gives "leaveid". For example, clicking twice from an unsorted page goes to leaveid
            // and then to leaveid_DESC. The SortButton class is what the page script uses to catch
            // these clicks.
            Write(Html.ActionLink("Case ID", "EmpDashboard", new { sort = ViewBag.CurrentSort == "leaveid" ? "leaveid_DESC" : "leaveid" }, new { @class = "SortButton" }));
            WriteLiteral("\r\n                        </th>\r\n                        <th>\r\n                            ");
            Write(Html.ActionLink("Date Submitted", "EmpDashboard", new { sort = ViewBag.CurrentSort == "SubmissionDate" ? "SubmissionDate_DESC" : "SubmissionDate" }, new { @class = "SortButton" }));
            WriteLiteral("\r\n                        </th>\r\n                        <th class=\"device-hide\">\r\n                            ");
            Write(Html.ActionLink("Reason", "EmpDashboard", new { sort = ViewBag.CurrentSort == "ReasonName" ? "ReasonName_DESC" : "ReasonName" }, new { @class = "SortButton" }));
            WriteLiteral("\r\n                        </th>\r\n                        <th class=\"device-hide\">\r\n                            ");
            Write(Html.ActionLink("Start Date", "EmpDashboard", new { sort = ViewBag.CurrentSort == "Eligibility_StartDate" ? "Eligibility_StartDate_DESC" : "Eligibility_StartDate" }, new { @class = "SortButton" }));
            WriteLiteral("\r\n                        </th>\r\n                        <th class=\"device-hide\">\r\n                            ");
            Write(Html.ActionLink("End Date", "EmpDashboard", new { sort = ViewBag.CurrentSort == "Eligibility_EndDate" ? "Eligibility_EndDate_DESC" : "Eligibility_EndDate" }, new { @class = "SortButton" }));
            WriteLiteral("\r\n                        </th>\r\n                        <th class=\"device-hide\">\r\n                            ");
            Write(Html.ActionLink("Status", "EmpDashboard", new { sort = ViewBag.CurrentSort == "CaseStatus" ? "CaseStatus_DESC" : "CaseStatus" }, new { @class = "SortButton" }));
            WriteLiteral("\r\n                        </th>\r\n                        <th>Documents</th>\r\n                        <th>Case History</th>\r\n                    </tr>\r\n\r\n\r\n");
            // Writes one table row per leave request; an empty list leaves only the header row.
            foreach (var item in Model.LeaveRequestList)
            {
                WriteLiteral("                        <tr>\r\n                            <td>\r\n                            ");
                // The anonymous attribute data_modal_3 is written as data-modal-3. The script
                // below uses that attribute to load the details into #detailsModal instead of
                // navigating away.
                Write(Html.ActionLink(item.LeaveId.ToString(), "EmployeeLeaveDetails", new { id = item.LeaveId, applicantName = item.EmployeeName }, new { data_modal_3 = "", @class = "btn btn-default" }));
                WriteLiteral("\r\n\r\n                            </td>\r\n                            <td>\r\n                                ");
                Write(Html.DisplayFor(modelItem => item.SubmissionDate));
                WriteLiteral("\r\n                            </td>\r\n                            <td class=\"device-hide\">\r\n                                ");
                Write(Html.DisplayFor(modelItem => item.ReasonName));
                WriteLiteral("\r\n                            </td>\r\n                            <td class=\"device-hide\">\r\n");
                // Leaves the cell empty when there is no start date. Otherwise the date is
                // formatted with the current culture's short date pattern.
                if (item.Eligibility_StartDate.HasValue)
                {
                    Write(item.Eligibility_StartDate.Value.ToShortDateString());
                }
                WriteLiteral("                            </td>\r\n                            <td class=\"device-hide\">\r\n");
                // Same rule as the start date: a null end date gives an empty cell.
                if (item.Eligibility_EndDate.HasValue)
                {
                    Write(item.Eligibility_EndDate.Value.ToShortDateString());
                }
                WriteLiteral("                            </td>\r\n                            <td class=\"device-hide\">\r\n                                ");
                Write(Html.DisplayFor(modelItem => item.CaseStatus));
                WriteLiteral("\r\n                            </td>\r\n                            <td>\r\n                            ");
                // Targets EditFMLA on the FMLA controller and passes LeaveId and Status as route
                // values. It has no data-modal attribute, so a click is an ordinary page
                // navigation.
                Write(Html.ActionLink("Documents","EditFMLA", "FMLA", new { LeaveId = item.LeaveId, Status = item.CaseStatus} , new { @class="btn btn-default"}));
                WriteLiteral("\r\n\r\n                            </td>\r\n                            <td>\r\n                                ");
                // The data_modal_4 attribute (written as data-modal-4) makes the script load the
                // case history into #historyModal.
                Write(Html.ActionLink("History","EmployeeLeaveCaseHistory", new { id = item.LeaveId}, new { data_modal_4 = "", @class = "btn btn-default" }));
                WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");
            }
            WriteLiteral("\r\n\r\n                </table>\r\n            </div>\r\n        </div>\r\n\r\n");
            // The page count and pager appear only when the total count is positive and the
            // current page has at least one item. So zero results, or a page past the end, shows
            // no pager.
            if (Model.PagingInfo.TotalCount > 0 && Model.LeaveRequestList.Any())
            {
                WriteLiteral("        <div class=\"my-2\">\r\n            Page ");
                Write(Model.PagingInfo.CurrentPage);
                WriteLiteral(" of ");
                Write(Model.PagingInfo.TotalPages);
                WriteLiteral("\r\n        </div>\r\n        <div id=\"myPager\">\r\n            ");
                // LeaveRequestList must be an IPagedList at run time, or this cast throws. Each
                // page link carries only the page number. The pager's unobtrusive options ask for
                // a GET that replaces #fmlleavediv, the div opened at the top of this view.
                Write(Html.PagedListPager((IPagedList)Model.LeaveRequestList, page => Url.Action("EmpDashboard", new { page }),
                    PagedListRenderOptions.EnableUnobtrusiveAjaxReplacing(new AjaxOptions { HttpMethod = "GET", UpdateTargetId = "fmlleavediv" })));
                WriteLiteral("\r\n        </div>\r\n");
            }
            // The script turns off jQuery AJAX caching and opens links marked data-modal-3 or
            // data-modal-4 in their modal. bindForm sends any form inside a modal by AJAX. If the
            // reply has success set, the modal closes and result.url is loaded into
            // #replacetarget. Otherwise the reply replaces the modal content and bindForm runs
            // again, so the new form is also caught.
            WriteLiteral("    \r\n</div>\r\n\r\n\r\n\r\n<div id=\'detailsModal\' class=\'modal\' data-backdrop=\"false\">\r\n    <div class=\"modal-dialog\">\r\n        <div class=\"modal-content\">\r\n            <div id=\'detailsModalContent\'></div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n<div id=\'historyModal\' class=\'modal\' data-backdrop=\"false\">\r\n    <div class=\"modal-dialog\">\r\n        <div class=\"modal-content\">\r\n            <div id=\'historyModalContent\'></div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        $.ajaxSetup({ cache: false });\r\n\r\n        $(\"a[data-modal-3]\").on(\"click\", function (e) {\r\n            $(\'#detailsModalContent\').load(this.href, function () {\r\n                $(\'#detailsModal\').modal(\'show\');\r\n                bindForm(this);\r\n            });\r\n            return false;\r\n        });\r\n    });\r\n\r\n    $(function () {\r\n        $.ajaxSetup({ cache: false });\r\n\r\n        $(\"a[data-modal-4]\").on(\"click\", function (e) {\r\n            $(\'#historyModalContent\').load(this.href, function () {\r\n                $(\'#historyModal\').modal(\'show\');\r\n                bindForm(this);\r\n            });\r\n            return false;\r\n        });\r\n    });\r\n\r\n\r\n    function bindForm(dialog) {\r\n        $(\'form\', dialog).submit(function () {\r\n            //debugger;\r\n            $.ajax({\r\n                url: this.action,\r\n                type: this.method,\r\n                data: $(this).serialize(),\r\n                success: function (result) {\r\n                    //debugger\r\n                    if (result.success) {\r\n                        $(dialog).closest(\'.modal\').modal(\'hide\');\r\n                        $(\'#replacetarget\').load(result.url); //  Load data from the server and place the returned HTML into the matched element\r\n                    } else {\r\n                        $(dialog).html(result);\r\n                        bindForm(dialog);\r\n                    }\r\n                },\r\n                error: function (xhr, ajaxOptions, thrownError) {\r\n                    //debugger\r\n                    console.log(\'Failed\');\r\n                }\r\n            });\r\n            return false;\r\n        });\r\n    }\r\n</script>\r\n\r\n<script type=\"text/javascript\">\r\n\r\n    $(function () {\r\n        $.ajaxSetup({ cache: false })\r\n        $(\'#btnCreate\').click(function () {\r\n            $(\'#contentFrame\').mask(\"waiting ...\");\r\n            $(\'#contentFrame\').load(this.href, function (response, status, xhr) {\r\n                $(\'#contentFrame\').unmask(\"waiting ...\");\r\n            });\r\n            return false;\r\n        });\r\n\r\n    });\r\n\r\n    $(function () {\r\n        $.ajaxSetup({ cache: false });\r\n\r\n\r\n\r\n        $(\".SortButton\").click(function (e) {\r\n            e.preventDefault();\r\n            $(\'#contentFrame\').mask(\"waiting ...\");\r\n            $.ajax({\r\n                url: this.href,\r\n                type: \'POST\',\r\n                cache: false,\r\n                success: function (result) {\r\n                    $(\'#contentFrame\').unmask(\"waiting ...\");\r\n                    $(\'#contentFrame\').html(result);\r\n                }\r\n            })\r\n        });\r\n\r\n        $(\'#myPager\').on(\'click\', \'a\', function (e) {\r\n            e.preventDefault();\r\n            //$(\'#contentFrame\').mask(\"waiting ...\");\r\n            //alert(this.href);\r\n            $.ajax({\r\n                url: this.href,\r\n                type: \'GET\',\r\n                cache: false,\r\n                success: function (result) {\r\n                    //$(\'#contentFrame\').unmask(\"waiting ...\");\r\n                    $(\'#fmlleavediv\').html(result);\r\n                }\r\n            });\r\n        });\r\n\r\n    });\r\n</script>\r\n\r\n\r\n");
        }
#pragma warning restore 1998

        /// <summary>
        /// The view engine sets each RazorInject property when it activates the page, before
        /// ExecuteAsync runs.
        /// </summary>
        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }

        /// <summary>
        /// Url builds the pager's page links.
        /// </summary>
        [RazorInject]
        public IUrlHelper Url { get; private set; }

        [RazorInject]
        public IViewComponentHelper Component { get; private set; }

        [RazorInject]
        public IJsonHelper Json { get; private set; }

        /// <summary>
        /// Html is the typed helper behind the hidden field, the action links and the DisplayFor
        /// cells in this page.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<DashboardListViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

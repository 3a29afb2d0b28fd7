/*
 * Serves an employee's absence requests through MVC actions, and every read and write goes through
 * ApiMethods. The dashboard actions list the employee's cases with a leave-type filter, a sort and
 * paging, and the show actions return the details and history partials. The cancel actions change
 * a case's status after checking that it belongs to employeeEIN, then store the outcome in
 * TempData. Index shows that message after the redirect. Personal, FMLA and sick leave forms each
 * use a two-step post. The first post runs local checks and the service's overlap check, then
 * shows a confirmation view; the second post maps the model to a DTO, saves it and sends an email.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Threading.Tasks;
using AutoMapper;
using CYRODOR.OHMS.Domain.Entities;
using OHMS.Employee.Interface;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using CYRODOR.OHMS.Domain.DTO;
using System.Data;
using System.Collections.Generic;
using CYRODOR.OHMS.Employee;
using CYRODOR.OHMS.Employee.Controllers;
using CYRODOR.OHMS.Employee.Models;
using OHMSEmployee.Models;
using X.PagedList;
using AbsWorkFlow = CYRODOR.OHMS.Domain.Entities.SickLeave.AbsWorkFlow;
using OHMS.Employee;
using System.Net.Mime;
using CYRODOR.OHMS.Domain.Common;

namespace OHMS.Employee.Controllers
{
    /// <summary>
    /// Every action works on behalf of the employee given by the inherited employeeEIN and
    /// employeeName, never on an EIN taken from the request. Between the two posts of a form, state
    /// travels only in the posted view model. Outcome messages travel in TempData under the keys
    /// Title and CreateLeaveMsg.
    /// </summary>
    public class AbsenceController : BaseController
    {
        /// <summary>
        /// The controller's single path to stored data: all reads, saves, status changes,
        /// validations and emails go through this object.
        /// </summary>
        readonly ApiMethods api;

        /// <summary>
        /// The page size is kept as text and read once per controller instance. It is "10" when the
        /// EmpDashboardDefaultPageSize setting is absent, and it is used only when a caller passes
        /// no page size.
        /// </summary>
        readonly string cfgPageSize;
        /// <summary>
        /// Converts AbsenceRequest into the leave view models when editing, and the view models
        /// into AbsenceRequestDTO before saving.
        /// </summary>
        readonly AutoMapper.IMapper mapper;

        #region "Constructor"

        readonly IHostEnvironment host;
        /// <summary>
        /// Read only in the constructor, for the default page size.
        /// </summary>
        private IConfiguration Configuration { get; }

        public AbsenceController(IConfiguration configuration, ApiMethods api, AutoMapper.IMapper map, IHostEnvironment host)
        {
            this.Configuration = configuration;
            this.cfgPageSize = this.Configuration["EmpDashboardDefaultPageSize"] ?? "10";

            this.api = api;
            this.mapper = map;
            this.host = host;
        }

        #endregion

        /// <summary>
        /// Default Index
        /// </summary>
        /// <returns></returns>
        #region "Index Section"
        public async Task<IActionResult> Index()
        {
            // A message exists only right after a redirect from a cancel, save or failed download.
            // Reading TempData here marks it for removal, so the banner shows once.
            if (TempData["CreateLeaveMsg"] != null)
            {
                ViewBag.MBStatus = true;
                ViewBag.MBTitle = TempData["Title"];
                ViewBag.MBMessage = TempData["CreateLeaveMsg"];
            }

            // Initialize the model and load leave requests for the view  
            var model = await EmployeeLeaveRequestsAsync(0,"AbsenceCaseId desc", "10", 1);
            // The first load always asks for leave type 0, newest case first, page 1 and ten rows.
            // It passes "10" directly, so cfgPageSize is not consulted here.
            return View("Index", model);
        }

        /// <summary>
        /// Applying a filter always restarts at page 1 with the default sort, so any sort chosen
        /// earlier is dropped. The posted PageSize goes through as is and falls back to cfgPageSize
        /// only when null.
        /// </summary>
        public async Task<IActionResult> IndexFilter(ELDashboardListViewModel model)
        {
            // Update the model and load leave requests for the view  
            var newModel = await EmployeeLeaveRequestsAsync(model.LeaveTypeSelected, "AbsenceCaseId desc", model.PageSize,1);
            return View("Index", newModel);
        }


        /// <summary>
        /// Returns only the AbsenceDashboard partial, so the grid can be swapped in place; all four
        /// values are bound from the query string.
        /// </summary>
        [HttpGet]
        // PERFORMS THE PAGING FOR THE GRID.
        public async Task<IActionResult> IndexPaged(int leaveTypeSelected, string sort, string pageSize, int page)
        {
            // Update the model and load leave requests for the view  
            var newModel = await EmployeeLeaveRequestsAsync(leaveTypeSelected, sort, pageSize, page);
            return PartialView("AbsenceDashboard", newModel);
        }

        /// <summary>
        /// Normalizes the paging inputs, fetches one page for the current employee and echoes the
        /// normalized values back so the view's controls keep them. For example, page 0, an empty
        /// sort and a null page size become page 1, "AbsenceCaseId desc" and cfgPageSize. A null
        /// leave type becomes 0.
        /// </summary>
        public async Task<ELDashboardListViewModel> EmployeeLeaveRequestsAsync(int? leaveTypeValue, string sort, string pageSize, int page)
        {
            // Must run on every path that renders the dashboard, because the view reads
            // ViewBag.PageTypes for the page-size drop-down.
            FillDashboardDefaultValues();
            var currentPageIndex = page < 1 ? 1 : page;
            sort = string.IsNullOrEmpty(sort) ? "AbsenceCaseId desc": sort;

            pageSize = pageSize ?? cfgPageSize;
            // Text that is not a whole number, such as "abc", makes Convert.ToInt32 throw
            // FormatException before any API call.
            int PageSize = Convert.ToInt32(pageSize);
            
            int LeaveTypeValue = leaveTypeValue.HasValue ? leaveTypeValue.Value : 0;
            var model = await api.GetPagedAbsenceLeavesAsync(employeeEIN, LeaveTypeValue, sort, currentPageIndex, PageSize);
            // The returned model is overwritten with the values actually used, so paging links
            // built from it repeat the same filter, size and sort.
            model.PageSize = PageSize.ToString();
            // The leave-type list is fetched on every call, including each page change.
            model.LeaveTypeLst = await api.GetLeaveTypesMinusHAAsync();
            model.LeaveTypeSelected = LeaveTypeValue;

            // Update the Sort property
            model.Sort = sort;
            return model;
        }

        private void FillDashboardDefaultValues()
        {
            // Offers 10, 25 and 50 rows. Text and Value are identical, so it does not matter which
            // one the SelectList binds as value and which as text.
            var pageTypes = new List<DropDownModel>
            {
                new DropDownModel {Text = "10", Value = "10"}, 
                new DropDownModel {Text = "25", Value = "25"},
                new DropDownModel {Text = "50", Value = "50"}
            };
            ViewBag.PageTypes = new SelectList(pageTypes, "Text", "Value");
        }


        /// <summary>
        /// The details are read with workflow id 0. The workflowId parameter is then attached as a
        /// bare AbsWorkFlow holding only its id, so the partial view has it available.
        /// </summary>
        public async Task<ActionResult> ShowAbsenceDetails(int id, int workflowId = 0)
        {
            // A null result would fail on the next line, when AbsWorkFlow is assigned.
            AbsenceRequest model = await api.GetAbsenceRequestDetailsAsync(id,0);
            model.AbsWorkFlow = new AbsWorkFlow() { AbsWorkFlowId = workflowId };
            return PartialView("_AbsenceDetails", model);
        }

        public async Task<ActionResult> ShowAbsenceHistory(int id)
        {
            AbsenceHistoryViewModel model = await api.GetAbsenceRequestHistoryAsync(id);
            return PartialView("_AbsenceHistory", model);
        }

        //Edit
        public ActionResult EditAbsence(int id, string type, int workflowId)
        {
            // Dispatches on the exact, case-sensitive type text: "FMLA", "Sick Leave" or
            // "Personal", and only sick leave also forwards workflowId. Any other text, including
            // null, renders the Index view without a model.
            if (type == "FMLA")
            {
                return RedirectToAction("CreateFMLA", new { id });
            }
            else if (type == "Sick Leave")
            {
                return RedirectToAction("CreateSickLeave", new { id, workflowId });
            }
            else if (type == "Personal")
            {
                return RedirectToAction("CreatePersonalLeave", new { id });
            }
            return View("Index");
        }

        //Cancel
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> CancelAbsenceRequest(int type, string ein, int id)
        {
            // Ownership check: the case is read again and its Ein compared with the current
            // employee's. A missing case and a case owned by someone else both give 404 before any
            // status change.
            if ((await api.GetAbsenceRequestDetailsAsync(id))?.Ein != employeeEIN)
            {
                return NotFound();
            }
            // The status change comes first. The email is tried only after a success status code,
            // and a failed email still reports the cancellation as done.
            var response = await api.UpdateAbsenceCaseStatusAsync(employeeName, id, (int)Constants.AbsenceCaseStatuses.Cancelled);
            TempData["Title"] = "Absence Request Cancelled";

            if (response.IsSuccessStatusCode)
            {
                // The type argument takes the place where the create and modify calls pass
                // ApplicationGroupId; no recipient override is given (null).
                var IsEmailSent = await api.SendAbsenceEmailAsync(null, (int)Constants.EmailAbsTypeEnums.CancelAbsence, type, employeeEIN, id);

                if (IsEmailSent)
                {
                    TempData["CreateLeaveMsg"] = "Absence Request Cancelled. Email Sent.";
                }
                else
                {
                    TempData["CreateLeaveMsg"] = "Absence Request Cancelled. Failed to Send Email/Email Not available";
                }
            }
            else
            {
                TempData["CreateLeaveMsg"] = "API Error: Failed to send cancel request. Please try again or report to admin";
            }

            // Post-redirect-get: Index reads the message from TempData and shows it.
            return RedirectToAction("Index", "Absence");
        }

        /// <summary>
        /// Unlike CancelAbsenceRequest, this only moves the case to CancelRequested and sends no
        /// email; the admin completes the cancellation. The Title text is the same in both.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> SendCancelAbsenceRequest(int id)
        {
            // Same ownership check as CancelAbsenceRequest: a missing or foreign case gives 404.
            if ((await api.GetAbsenceRequestDetailsAsync(id))?.Ein != employeeEIN)
            {
                return NotFound();
            }
            var response = await api.UpdateAbsenceCaseStatusAsync(employeeName, id, (int)Constants.AbsenceCaseStatuses.CancelRequested);
            TempData["Title"] = "Absence Request Cancelled";

            if (response.IsSuccessStatusCode)
            {
                TempData["CreateLeaveMsg"] = "Cancel Request Sent to Admin.";
            }
            else
            {
                TempData["CreateLeaveMsg"] = "API Error: Failed to send delete request";
            }

            return RedirectToAction("Index", "Absence");
        }
        #endregion

        #region Create Section

        #region "Common Validations"

        /// <summary>
        /// Checks the dates and the partial-day answers shared by all leave forms, adding errors to
        /// ModelState. For new requests it also rewrites the model's IsDaysoff, times and
        /// ShowTimeConfirmation, so the re-rendered form shows the right panel. It returns
        /// ModelState.IsValid, which also counts errors added earlier in the same request; each
        /// caller clears ModelState first.
        /// </summary>
        private bool BaseModelValidations(BaseAbsenceViewModel model)
        {
            // With a null date, every later comparison on it is false (lifted operators), so only
            // the required message appears for that field.
            if (model.StartDate == null)
            {
                ModelState.AddModelError("StartDate", "Start Date is required");
            }

            if (model.EndDate == null)
            {
                ModelState.AddModelError("EndDate", "End Date is required");
            }

            // Edits skip the past-date rule, so an absence that has already started can still be
            // changed.
            if (model.IsEdit == false && model.StartDate < DateTime.Today)
            {
                ModelState.AddModelError("StartDate", "You cannot apply leave for a past date");
            }
            // For example, on 01/15 the latest allowed start is 04/15 and 04/16 is rejected. This
            // limit applies to edits too.
            if (model.StartDate > DateTime.Today.AddMonths(3))
            {
                ModelState.AddModelError("StartDate", "You cannot schedule an absence more than 3 months in the future");
            }

            //End Date Validations
            if (model.EndDate < model.StartDate)
            {
                ModelState.AddModelError("EndDate", "End Date cannot be before start date");
            }

            // Partial Days Validation
            if (model.IsEdit == false)
            {
                // Time-of-day handling applies only to new requests. A single-day request must say
                // whether it covers the whole shift; IsDaysoff null means the question was not
                // answered.
                if (model.StartDate != null && model.StartDate == model.EndDate)
                {
                    if (model.IsDaysoff == null)
                    {
                        ModelState.AddModelError("IsDaysOff", "Please choose if you are requesting leave for the entire shift");
                        model.ShowTimeConfirmation = true;
                    }
                }

                // Choosing a partial day requires both a start time and an end time.
                if (model.IsDaysoff == false)
                {
                    if ((model.partialdayStartTime == null) || (model.partialdayEndTime == null))
                    {
                        ModelState.AddModelError("IsDaysOff", "If you are not requesting leave for entire shift. Please choose the shift time.");
                        model.ShowTimeConfirmation = true;
                    }
                }

                // Range check on the partial-day times: equal or reversed times are rejected, and
                // otherwise the span must be under eight hours.
                if (model.IsDaysoff == false)
                {
                    if (model.partialdayStartTime != null &&
                        model.partialdayEndTime != null)
                    {
                        if (model.partialdayStartTime == model.partialdayEndTime)
                        {
                            ModelState.AddModelError("IsDaysOff",
                                "End Time cannot be the same as Start Time.");
                            model.ShowTimeConfirmation = true;
                        }
                        else if (model.partialdayStartTime > model.partialdayEndTime)
                        {
                            ModelState.AddModelError("IsDaysOff",
                                "Start Time cannot be greater than End Time.");
                            model.ShowTimeConfirmation = true;

                        }
                        else
                        {
                            var startTicks = model.partialdayStartTime?.Ticks ?? 0;
                            var endTicks = model.partialdayEndTime?.Ticks ?? 0;

                            // Handle cross-midnight scenario
                            if (endTicks < startTicks)
                            {
                                // Adjust for times spanning across midnight
                                endTicks += TimeSpan.TicksPerDay; // Add 24 hours in ticks
                            }

                            // Example: 09:00 to 16:30 is 450 minutes and passes, while 09:00 to
                            // 17:00 is exactly 480 and is rejected, because the limit is strict.
                            var timeDifference = endTicks - startTicks;
                            var totalMinutesDifference = TimeSpan.FromTicks(timeDifference).TotalMinutes;

                            if (totalMinutesDifference >= 480) // 8 hours = 480 minutes
                            {
                                ModelState.AddModelError("IsDaysOff",
                                                       "Partial Day Leave should be less than 8 hours.");
                                model.ShowTimeConfirmation = true;
                            }
                        }
                    }

                }

                // Once the question is answered either way, the time panel stays open on the
                // re-rendered form.
                if (model.IsDaysoff != null)
                {
                    model.ShowTimeConfirmation = true;
                }
                // A whole-shift answer drops any times left over from the form, so
                // ValidateLeaveAvailabilityAsync sends null times for it.
                if (model.IsDaysoff == true)
                {
                    model.partialdayStartTime = null;
                    model.partialdayEndTime = null;
                }

                // Multi-day requests are always whole shifts. This runs last and overrides the
                // flags set above: for example, 03/04 to 03/06 ends with IsDaysoff true and the
                // panel hidden, even if times were entered. Errors added above stay in ModelState.
                if (model.StartDate != model.EndDate)
                {
                    model.ShowTimeConfirmation = false;
                    model.IsDaysoff = true;
                }
            }


            // False if any check in this request added an error, including checks made before this
            // method ran.
            return ModelState.IsValid;
        }

        /// <summary>
        /// Checks the workflow tab a sick-leave case gets once the availability check marks it
        /// IsWorkFlow. It adds errors but returns nothing, so the caller reads ModelState.IsValid
        /// afterwards.
        /// </summary>
        private void SickLeaveWFValidations(SLRequestViewModel model)
        {
            // Work Flow Tab Validations
            if (model.IsWorkFlow)
            {
                // Text made only of whitespace passes this check.
                if (model.EmployeeNotes == null || string.IsNullOrEmpty(model.EmployeeNotes))
                {
                    ModelState.AddModelError("EmployeeNotes", "Leave Description is required");
                }
                // The employee must tick the certification box whenever the case is a workflow.
                if (!(model.IsEmployeeCertify))
                {
                    ModelState.AddModelError("IsEmployeeCertify", "Please check this box");
                }

                //return to work Validations
                if (model.StartDate <= DateTime.Today)
                {
                    // For a start date of today or earlier, only the end date must not be past.
                    // These two date errors use the empty model-level key; CreateSickLeave removes
                    // errors under that key when the end date was not changed.
                    if (model.EndDate < DateTime.Today)
                    {
                        ModelState.AddModelError("", "End Date cannot be past date");
                    }
                }

                // For a future start, the end date may not come before the start date.
                if (model.StartDate >= DateTime.Today)
                {
                    if (model.EndDate < model.StartDate)
                    {
                        ModelState.AddModelError("", "End Date cannot be before start date");
                    }
                }

                // IsReturnToWorkDate is a three-state answer, and null means neither option was
                // chosen.
                if (model.IsReturnToWorkDate == null)
                {
                    ModelState.AddModelError("IsReturnToWorkDate", "Please choose Return To Work Date or Next Appointment Date");
                }
            }
        }

        // Copies the saved absence state into the view model when editing
        private static void GetViewModelFromDomainModel(BaseAbsenceViewModel model, AbsenceRequest request)
        {
            // Expects the mapper to have filled the model from request already. PreviousEndDate
            // takes a copy of the stored end date, which later decides whether an edit moved it
            // and which end date the modify email reports.
            model.StatusDesc = request.AbsenceCaseStatuses.StatusDesc;
            model.PreviousEndDate = model.EndDate;

            // Closed, cancelled and cancel-requested cases lock both end-date editing and
            // cancelling; any other status leaves those flags as the mapper set them.
            if (model.StatusDesc == "Closed (Manual)" || model.StatusDesc == "Cancelled" ||
                model.StatusDesc == "Cancel Requested" || model.StatusDesc == "Closed (Auto)")
            {
                model.CanEditEndDate = false;
                model.CanCancel = false;
            }

            model.IsEdit = true;

            // Partial-day absences keep their times on the first detail row. The stored TimeSpans
            // are placed on today's date to fit the DateTime fields that the form and
            // BaseModelValidations use, and the end date of such an absence cannot be edited.
            if (model.IsDaysoff != null && model.IsDaysoff == false)
            {
                model.partialdayStartTime = DateTime.Today + request.AbsenceDetails.FirstOrDefault().LeaveStartTime;
                model.partialdayEndTime = DateTime.Today + request.AbsenceDetails.FirstOrDefault().LeaveEndTime;
                model.ShowTimeConfirmation = true;
                model.CanEditEndDate = false;
            }

            // Raw stored rows; the GET actions then replace them with the grouped summary from
            // CustomDataFormatEdit when rows exist.
            model.AbsenceDayDetailsOnEdit = request.AbsenceDetails;

            // Days off only absences cannot have their end date changed
            bool isAllDaysOff = false;
            // An empty detail list leaves isAllDaysOff false. Any row whose group is not DaysOff,
            // with a null group counted as 0, ends the loop as false. For example, DaysOff then
            // DaysOff gives true, and DaysOff then SickLeave gives false.
            foreach (var detail in request.AbsenceDetails)
            {
                if (detail.ApplicationGroupId.GetValueOrDefault() != (int)Constants.ApplicationGroups.DaysOff)
                {
                    isAllDaysOff = false;
                    break;
                }
                isAllDaysOff = true;
            }

            if (isAllDaysOff)
            {
                model.CanEditEndDate = false;
            }
        }

        /// <summary>
        /// Validate Overlap leaves
        /// </summary>
        /// <param name="model"></param>
        public async Task<bool> ValidateLeaveAvailabilityAsync(BaseAbsenceViewModel model)
        {
            // Sends the requested dates, the group, the case id when editing, and only the
            // time-of-day parts of the partial times, which are null for whole-shift requests.
            ValidationResponse response = await api.OverlapDateValidationAsync(employeeEIN, model.StartDate, model.EndDate, model.ApplicationGroupId,
                model.AbsenceRequestId, model.partialdayStartTime?.TimeOfDay, model.partialdayEndTime?.TimeOfDay);

            // A null response is treated as an API failure, and the error goes under the "API
            // Error" key.
            if (response != null)
            {
                // All validations success
                if (response.StatusCode == (int)Constants.ValidationStatusCode.DaysOff ||
                    response.StatusCode == (int)Constants.ValidationStatusCode.PermissionNotNeeded ||
                    response.StatusCode == (int)Constants.ValidationStatusCode.SuccessNeedPermission ||
                    response.StatusCode == (int)Constants.ValidationStatusCode.SuccessNeedStateFormAndPermission)
                {
                    // Four status codes count as success, and any other code becomes a "Balance
                    // Check" error with the service's text. Setting IsValidationSuccess here lets
                    // the confirmation step post straight through to saving.
                    model.IsValidationSuccess = true;
                    // The days-off notice is set first, so the ?? further down keeps it over any
                    // case message.
                    if (response.StatusCode == (int)Constants.ValidationStatusCode.DaysOff)
                    {
                        ViewBag.Msg = "You are submitting absence for your days off. Please click continue to proceed and submit the absence." +
                                      "<br /><br />Note: You will not be able to edit this absence, but you will be able to cancel it. ";
                    }

                    // The permission codes turn the request into a workflow case. The service's
                    // description is shown unless the case was already a workflow before this edit
                    // (IsPreviousWorkflow), which keeps the message already on the model.
                    if (response.StatusCode == (int)Constants.ValidationStatusCode.SuccessNeedPermission ||
                        response.StatusCode == (int)Constants.ValidationStatusCode.SuccessNeedStateFormAndPermission)
                    {
                        model.IsWorkFlow = true;
                        if (!model.IsPreviousWorkflow)
                        {
                            model.SickLeaveCaseMessage = response.StatusDescription;
                        }
                    }
                    else if (model.ApplicationGroupId != (int)Constants.ApplicationGroups.Personal &&
                             model.ApplicationGroupId != (int)Constants.ApplicationGroups.FMLA)
                    {
                        // Personal and FMLA get no case message at all, and every other group gets
                        // this fixed text.
                        model.SickLeaveCaseMessage = "No case needed at this time. Please submit your absence";
                    }

                    // Fills ViewBag.Msg only when it is still null, so the days-off notice takes
                    // precedence.
                    ViewBag.Msg = ViewBag.Msg ?? model.SickLeaveCaseMessage;

                    //Enhancement: display the results on Success with request dates
                    model.ValidationResponseOnCreate = CustomDataFormat(response.ValidateLeaveResponseTable.ToList(),
                                                        model.partialdayStartTime, model.partialdayEndTime);
                    // The due date comes from the first summary only, and summaries are ordered by
                    // where each leave description first appears in the response.
                    if (model.ValidationResponseOnCreate != null && model.ValidationResponseOnCreate.Count() > 0)
                    {
                        model.DocumentationDueDate = model.ValidationResponseOnCreate.First().DocumentationDueDate;
                    }
                }

                // Leave deduction limit exceeded
                else
                {
                    ModelState.AddModelError("Balance Check", response.StatusDescription);
                }
            }
            else
            {
                ModelState.AddModelError("API Error", "Overlapping validation API error");
            }

            // False also when earlier checks in this request left errors in ModelState.
            return ModelState.IsValid;
        }

        /// <summary>
        /// Collapses the per-day rows from the validation response into one summary per leave
        /// description: consecutive dates become ranges, hours are added up, and the first row's
        /// due date and status are kept. Only rows marked "New" count. A description with no new
        /// rows still yields a summary, with its name, zero hours and no dates.
        /// </summary>
        private ICollection<ValidateLeaveResponse> CustomDataFormat(List<ValidateLeaveResponse> ValidateResponeFromSP, DateTime? startTime, DateTime? endTime)
        {
            ICollection<ValidateLeaveResponse> tempValidateResponse = new List<ValidateLeaveResponse>();

            // Groups come in the order each description first appears in the list.
            foreach (var AppGroup in ValidateResponeFromSP.GroupBy(a => a.LeaveDescription).Select(a => a.Key))
            {
                ValidateLeaveResponse tempResponse = new ValidateLeaveResponse();
                tempResponse.LeaveDescription = AppGroup;

                bool FIRSTRECORD = true;
                DateOnly StartDate = new DateOnly();
                DateOnly EndDate = new DateOnly();
                DateOnly CurrentLeaveDate = new DateOnly();
                string DocumentationDueDate = string.Empty;
                bool stateFormBreak = false;
                // Rows are walked in date order, because the range logic compares each date only
                // with the end of the current range.
                foreach (var record in ValidateResponeFromSP.Where(a => a.LeaveDescription == AppGroup && a.NewOldRequest == "New").OrderBy(a => a.LeaveStartDate))
                {
                    stateFormBreak = false;

                    if (FIRSTRECORD)
                    {
                        tempResponse.LeaveDescription = record.LeaveDescription;
                        tempResponse.DocumentationDueDate = record.DocumentationDueDate;
                        // SuccessDocumentation is relabelled for display; any other status text
                        // passes through unchanged.
                        tempResponse.StatusDescription = (record.StatusDescription == "SuccessDocumentation") ? "Success & Documentation Needed" : record.StatusDescription;
                        FIRSTRECORD = false;

                        // LeaveStartDate must have a value, since .Value on a null nullable throws
                        // InvalidOperationException.
                        StartDate = EndDate = CurrentLeaveDate = record.LeaveStartDate.Value.ToDateOnly();
                    }
                    else
                    {
                        CurrentLeaveDate = record.LeaveStartDate.Value.ToDateOnly();

                        if (StartDate == default)
                        {
                            StartDate = EndDate = CurrentLeaveDate;
                        }

                        // Example with rows 03/04, 03/05, 03/07: 03/05 is one day after 03/04, so
                        // the range grows. 03/07 is two days after 03/05, so "03/04 - 03/05,  " is
                        // written and a new range starts at 03/07. A repeated date, with a
                        // difference of 0, changes nothing. After the loop the open range is
                        // added, giving "03/04 - 03/05,  03/07 - 03/07".
                        if (CurrentLeaveDate.DayNumber - EndDate.DayNumber == 1)
                        {
                            EndDate = CurrentLeaveDate;
                        }
                        else if (CurrentLeaveDate.DayNumber - EndDate.DayNumber != 0)
                        {
                            tempResponse.LeaveDatesWithFormat = tempResponse.LeaveDatesWithFormat + StartDate.ToString("MM/dd") + " - " + EndDate.ToString("MM/dd") + ",  ";
                            StartDate = EndDate = CurrentLeaveDate;
                        }
                    }

                    // Calculate EL Hours
                    if(record.ApplicationGroupId == (int)Constants.ApplicationGroups.DaysOff)
                    {
                        // Days-off rows count a fixed 8 hours each when their status code is
                        // DaysOff, and nothing otherwise; three such rows give 24. Rows in other
                        // groups add their own AbsenceHours.
                        tempResponse.AbsenceHours += record.StatusCode == (int)Constants.ValidationStatusCode.DaysOff ? 8 : 0;
                    }
                    else
                    {
                        tempResponse.AbsenceHours += record.AbsenceHours;
                    }

                    

                    // The form's partial times are copied onto each summary as time of day only,
                    // without the date; the same values are written on every pass.
                    if (startTime.HasValue && endTime.HasValue){
                       tempResponse.LeaveStartTime = new TimeSpan(startTime.Value.Hour, startTime.Value.Minute, startTime.Value.Second);
                       tempResponse.LeaveEndTime = new TimeSpan(endTime.Value.Hour, endTime.Value.Minute, endTime.Value.Second);

                    }
                }

                // Closes the last open range; a group with no new rows never sets StartDate, so it
                // gets no dates.
                if (StartDate != default && EndDate != default)
                {
                    tempResponse.LeaveDatesWithFormat = tempResponse.LeaveDatesWithFormat
                                                        + StartDate.ToString("MM/dd") + " - " + EndDate.ToString("MM/dd");
                }

                if (!stateFormBreak)
                {
                    tempValidateResponse.Add(tempResponse);
                }
            }

            return tempValidateResponse;
        }


        /// <summary>
        /// Applies the same range building as CustomDataFormat to the stored AbsenceDetail rows of
        /// a case, grouped by ApplicationGroupId, for showing the existing absence on the edit
        /// forms. Each summary carries a display label, the total hours and the times of the
        /// group's last partial-day row.
        /// </summary>
        private ICollection<AbsenceDetail> CustomDataFormatEdit(List<AbsenceDetail> absenceDetails)
        {
            ICollection<AbsenceDetail> newAbsenceDetails = new List<AbsenceDetail>();

            foreach (var ApplicationGroupId in absenceDetails.GroupBy(a => a.ApplicationGroupId).Select(a => a.Key))
            {
                AbsenceDetail tempResponse = new AbsenceDetail();

                bool FIRSTRECORD = true;
                DateOnly StartDate = new DateOnly();
                DateOnly EndDate = new DateOnly();
                DateOnly CurrentLeaveDate = new DateOnly();
                bool IsPartialDate = false;
                decimal absenceHours = new decimal();
                string leaveType = string.Empty;
                // The label comes from the group id; 4 and 6 are matched as bare numbers. Any id
                // not listed, including null, is labelled "Vacation".
                switch(ApplicationGroupId)
                {
                    case (int)Constants.ApplicationGroups.SickLeave:
                        leaveType = "Sick Leave";
                        break;
                    case (int)Constants.ApplicationGroups.FMLA:
                        leaveType = "FMLA";
                        break;
                    case (int)Constants.ApplicationGroups.Personal:
                        leaveType = "Personal";
                        break;
                    case 4:
                        leaveType = "H & A";
                        break;
                    case (int)Constants.ApplicationGroups.DaysOff:
                        leaveType = "Days off";
                        break;
                    case 6:
                        leaveType = "FMLA Military Caregiver";
                        break;
                    default: 
                        leaveType = "Vacation";
                        break;
                }
                foreach (var record in absenceDetails.Where(a => a.ApplicationGroupId == ApplicationGroupId).OrderBy(a => a.LeaveStartDate))
                {
                    // A row is partial-day only when it has both a start and an end time.
                    IsPartialDate = ((record.LeaveStartTime != null) && (record.LeaveEndTime != null)) ? true : false;

                    if (FIRSTRECORD)
                    {
                        FIRSTRECORD = false;

                        StartDate = EndDate = CurrentLeaveDate = record.LeaveStartDate.Value.ToDateOnly();
                    }
                    else
                    {
                        CurrentLeaveDate = record.LeaveStartDate.Value.ToDateOnly();

                        if (StartDate == default)
                        {
                            StartDate = EndDate = CurrentLeaveDate;
                        }

                        // Example: stored rows 05/01, 05/02 and 05/05 give "05/01 - 05/02,  05/05
                        // - 05/05"; a date equal to the current range end adds no range.
                        if (CurrentLeaveDate.DayNumber - EndDate.DayNumber == 1)
                        {
                            EndDate = CurrentLeaveDate;
                        }
                        else if (CurrentLeaveDate.DayNumber - EndDate.DayNumber != 0)
                        {
                            tempResponse.LeaveDatesWithFormat = tempResponse.LeaveDatesWithFormat + StartDate.ToString("MM/dd") + " - " + EndDate.ToString("MM/dd") + ",  ";
                            StartDate = EndDate = CurrentLeaveDate;
                        }
                    }
                    // A row with no hours counts as 0.
                    absenceHours += record.AbsenceHours.GetValueOrDefault();
                    if (IsPartialDate)
                    {
                        // Each partial-day row overwrites the times, so the summary keeps those of
                        // the latest dated partial row.
                        tempResponse.LeaveStartTime = record.LeaveStartTime;
                        tempResponse.LeaveEndTime = record.LeaveEndTime;
                    }
                }

                // Adds the last open range, the group's total hours and its label to the summary.
                if (StartDate != default && EndDate != default)
                {
                    tempResponse.LeaveDatesWithFormat = tempResponse.LeaveDatesWithFormat
                                                        + StartDate.ToString("MM/dd") + " - " + EndDate.ToString("MM/dd");
                    tempResponse.AbsenceHours = absenceHours;
                    absenceHours = new decimal();
                    tempResponse.LeaveType = leaveType;
                }

                if(!IsPartialDate)
                {
                    tempResponse.LeaveDatesWithFormat = tempResponse.LeaveDatesWithFormat.TrimEnd(',');
                    newAbsenceDetails.Add(tempResponse);
                }else
                {
                    newAbsenceDetails.Add(tempResponse);
                }
                
            }

            return newAbsenceDetails;
        }

        #endregion

        #region "Personal Leave"
        /// <summary>
        /// With id 0 the form opens empty. A positive id loads the stored case, maps it, applies
        /// the edit rules from GetViewModelFromDomainModel, and replaces the raw day rows with the
        /// grouped summary for display.
        /// </summary>
        public async Task<ActionResult> CreatePersonalLeave(int id = 0)
        {
            PLRequestViewModel model = new PLRequestViewModel();

            if (id > 0)
            {
                AbsenceRequest request = await api.GetAbsenceRequestDetailsAsync(id,0);
                model = mapper.Map<AbsenceRequest, PLRequestViewModel>(request);
                GetViewModelFromDomainModel(model, request);

                if (request.AbsenceDetails.Count > 0)
                {
                    model.AbsenceDayDetailsOnEdit = CustomDataFormatEdit(request.AbsenceDetails.ToList());
                }

            }

            return View("CreatePersonalLeave", model);
        }




        /// <summary>
        /// Two-step post. A submit with IsValidationSuccess false runs the base checks and the
        /// availability check, then shows CreatePersonalLeave_2 for confirmation. A submit that
        /// arrives with IsValidationSuccess true skips every check and goes straight to saving.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> CreatePersonalLeave(PLRequestViewModel model)
        {
            // Clear all entries. Because we are passing values from the forms - attributes will be 
            // hits when the page is redirected
            if (ModelState != null)
            {
                // Clearing drops binding and attribute errors, so IsValid reflects only the checks
                // this action adds.
                ModelState.Clear();
            }

            if (model.IsValidationSuccess == false)
            {
                if (BaseModelValidations(model) == false)
                {
                    return View("CreatePersonalLeave", model);
                }

                // We need start date and end date details when it is a csae edit
                // so that we can make sure that there is no overlapping leaves
                if (model.AbsenceRequestId > Constants.DefaultPrimaryKeyValue)
                {
                    AbsenceRequest request = await api.GetAbsenceRequestDetailsAsync(model.AbsenceRequestId,0);
                    // On edit, the raw stored day rows are put on the model before the
                    // availability check; the case id itself is what goes to the overlap call.
                    model.AbsenceDayDetailsOnEdit = request.AbsenceDetails;
                }


                // Check if the leave is available
                bool isValidationSuccess = await ValidateLeaveAvailabilityAsync(model);

                if (isValidationSuccess){
                    // The confirmation view is shown only after the service accepted the dates; a
                    // failure re-renders step one with the service's error.
                    return View("CreatePersonalLeave_2", model);
                }

                return View("CreatePersonalLeave", model);
            }

            // Convert ViewModel to API Model
            model.dtoApiModel = mapper.Map<AbsenceRequestDTO>(model);

            //Construct Domain Model - On Create or Edit, model will have all Entity data and calling this method will append some and override some properties.
            model.ConstructDomainModelObject(employeeName, employeeEIN);

            // An id above DefaultPrimaryKeyValue is the only success signal. A null id fails the
            // comparison and ends at the save error below.
            int? id = await api.SaveAbsenceAsync(model.dtoApiModel);

                // All good, save was successfull.
                if (id > Constants.DefaultPrimaryKeyValue)
                {
                    bool IsPartialDate = false;

                    // The email gets full timestamps: the date plus the partial-day time. For
                    // example, start 03/04 with 09:30 becomes 03/04 09:30, and whole-shift
                    // requests use midnight.
                    DateTime? StartDate = (model.StartDate == null) ? null : model.StartDate.Value.Add(
                                                                    (model.partialdayStartTime != null) ? 
                                                                    model.partialdayStartTime.Value.TimeOfDay : TimeSpan.Zero);
                    DateTime? EndDate = (model.EndDate == null) ? null : model.EndDate.Value.Add(
                                                               (model.partialdayEndTime != null) ? 
                                                                model.partialdayEndTime.Value.TimeOfDay : TimeSpan.Zero);

                    // Partial-day is inferred from the start time alone.
                    if(model.partialdayStartTime != null)
                    {
                        IsPartialDate = true;
                    }
                    TempData["Title"] = "Personal Leave Submitted";

                    if (model.IsEdit)
                    {
                        // Edits send the modify email with the DTO's dates and the end date held
                        // before the edit. Creates send the timestamps built above and no previous
                        // end date.
                        var IsEmailSent = await api.SendAbsenceEmailAsync(null,(int)Constants.EmailAbsTypeEnums.ModifyAbsence, 
                                            model.ApplicationGroupId, employeeEIN, id.GetValueOrDefault(), model.dtoApiModel.StartDate,
                                            model.dtoApiModel.EndDate, model.PreviousEndDate, 0,0, IsPartialDate);
                        if (IsEmailSent)
                        {
                            TempData["CreateLeaveMsg"] =
                                "Personal Leave has been updated successfully. Email Sent.";
                        }
                        else
                        {
                            TempData["CreateLeaveMsg"] =
                                "Personal Leave has been updated successfully. Failed to Send Email.";
                        }
                    }
                    else
                    {
                        var IsEmailSent = await api.SendAbsenceEmailAsync(null, (int)Constants.EmailAbsTypeEnums.CreateNewAbsence,
                                         model.ApplicationGroupId, employeeEIN, id.GetValueOrDefault(), StartDate,
                                         EndDate, null, 0, 0, IsPartialDate);
                        if (IsEmailSent)
                        {
                            TempData["CreateLeaveMsg"] =
                                "Personal Leave has been created successfully. Email Sent.";
                        }
                        else
                        {
                            TempData["CreateLeaveMsg"] =
                               "Personal Leave has been created successfully. Failed to Send Email.";
                        }
                    }
                    
                    return RedirectToAction("Index", "Absence");
                }

                // Reached when the save returned no usable id. The confirmation view is shown
                // again, so the same model can be submitted once more.
                ModelState.AddModelError("API Error", "Save Error. Please try later or report to Admin");
                return View("CreatePersonalLeave_2", model);
        }
        
        #endregion

        #region "FMLA"

        /// <summary>
        /// Loads the FMLA form. When editing, it also fetches the leave request the absence is tied
        /// to and copies that request's eligibility window, relation and reason into the case
        /// selection fields.
        /// </summary>
        public async Task<ActionResult> CreateFMLA(int id = 0)
        {
            // Clear all entries. Because we are passing values from the forms - attributes will be 
            // hits when the page is redirected
            if (ModelState != null)
            {
                ModelState.Clear();
            }
            FMLRequestViewModel model = new FMLRequestViewModel();
            if (id > 0)
            {
                AbsenceRequest request = await api.GetAbsenceRequestDetailsAsync(id,0);
                model = mapper.Map<AbsenceRequest, FMLRequestViewModel>(request);
                GetViewModelFromDomainModel(model, request);

                if (request.AbsenceDetails.Count > 0)
                {
                    model.AbsenceDayDetailsOnEdit = CustomDataFormatEdit(request.AbsenceDetails.ToList());
                }

                // Set the user selected FMLR case derails
                model.OriginalFMLRequestId = request.LeaveRequestId;
                // A missing LeaveRequestId is looked up as 0. A null result leaves the selection
                // fields empty, and FMLSpecificValidations then rejects the form for lack of a
                // case.
                LeaveRequest leaveRequest = await api.GetLeaveDetailsAsync(model.OriginalFMLRequestId.GetValueOrDefault());
                if (leaveRequest != null)
                {
                    model.SelectedStartDate = leaveRequest.Eligibility_StartDate;
                    model.SelectedEnddate = leaveRequest.Eligibility_EndDate;
                    model.SelectedDescription = leaveRequest.RelationName;
                    model.SelectedLeaveType = leaveRequest.ReasonId;
                }
            }

            // The list of active cases is loaded for both new and edit forms.
            model.FMLAActiveCases = await api.GetActiveFMLACasesAsync(employeeEIN); 
            return View(model);
        }

        [HttpPost]
        public async Task<ActionResult> CreateFMLA(FMLRequestViewModel model)
        {
            // Clear all entries. Because we are passing values from the forms - attributes will be 
            // hits when the page is redirected
            if (ModelState != null)
            {
                ModelState.Clear();
            }

            // Reloaded at the start of every post, before any return, so every view rendered below
            // has the case list.
            model.FMLAActiveCases = await api.GetActiveFMLACasesAsync(employeeEIN);

            if (model.IsValidationSuccess == false)
            { 
                if (BaseModelValidations(model) == false)
                {
                    return View("CreateFMLA", model);
                }

                // The FMLA-specific checks run only after the base checks pass, so their errors
                // never appear together.
                if (FMLSpecificValidations(model) == false)
                {
                    return View("CreateFMLA", model);
                }

                // We need start date and end date details when it is a csae edit
                // so that we can make sure that there is no overlapping leaves
                if (model.AbsenceRequestId > Constants.DefaultPrimaryKeyValue)
                {
                    AbsenceRequest request = await api.GetAbsenceRequestDetailsAsync(model.AbsenceRequestId,0);
                    // On edit, the raw stored day rows are put on the model before the
                    // availability check.
                    model.AbsenceDayDetailsOnEdit = request.AbsenceDetails;
                }

                // Check if the leave is available
                bool isValidationSuccess = await ValidateLeaveAvailabilityAsync(model);

                if (isValidationSuccess)
                {
                    return View("CreateFMLA_2", model);
                }

                return View("CreateFMLA", model);
            }

            // Validations complete, set the model data from view model
            model.dtoApiModel = mapper.Map<AbsenceRequestDTO>(model);

            //Construct Domain Model - On Create or Edit, model will have all Entity data and calling this method will append some and override some properties.
            model.ConstructDomainModelObject(employeeName, employeeEIN);


            int? id = await api.SaveAbsenceAsync(model.dtoApiModel);

            // All good, save was successfull.
            if (id > Constants.DefaultPrimaryKeyValue)
            {
                bool IsPartialDate = false;

                DateTime? StartDate = (model.StartDate == null) ? null : model.StartDate.Value.Add(
                                                                    (model.partialdayStartTime != null) ?
                                                                    model.partialdayStartTime.Value.TimeOfDay : TimeSpan.Zero);
                DateTime? EndDate = (model.EndDate == null) ? null : model.EndDate.Value.Add(
                                                               (model.partialdayEndTime != null) ?
                                                                model.partialdayEndTime.Value.TimeOfDay : TimeSpan.Zero);

                if (model.partialdayStartTime != null)
                {
                    IsPartialDate = true;
                }

                TempData["Title"] = "FMLA Leave Submitted";
                if (model.IsEdit)
                {
                    // Unlike the create email, the modify email gets the bare StartDate and
                    // EndDate without partial times. It also gets the end date held before the
                    // edit and the linked FMLA request id.
                    var IsEmailSent = await api.SendAbsenceEmailAsync(null, (int)Constants.EmailAbsTypeEnums.ModifyAbsence, model.ApplicationGroupId, employeeEIN, 
                                     id.GetValueOrDefault(), model.StartDate, model.EndDate, model.PreviousEndDate, model.dtoApiModel.OriginalFMLRequestId,0, IsPartialDate);
                    if (IsEmailSent)
                    {
                        TempData["CreateLeaveMsg"] =
                            "FMLA Leave Updated Successfully. Email Sent.";
                    }
                    else
                    {
                        TempData["CreateLeaveMsg"] =
                            "FMLA Leave Updated Successfully. Failed to Send Email.";
                    }
                }
                else
                {
                    // Create emails carry the full timestamps and the linked FMLA request id.
                    var IsEmailSent = await api.SendAbsenceEmailAsync(null, (int)Constants.EmailAbsTypeEnums.CreateNewAbsence, model.ApplicationGroupId, employeeEIN,
                                     id.GetValueOrDefault(), StartDate, EndDate, null, model.dtoApiModel.OriginalFMLRequestId,0, IsPartialDate);
                    if (IsEmailSent)
                    {
                        TempData["CreateLeaveMsg"] =
                            "FMLA Leave Created Successfully. Email Sent.";
                    }
                    else
                    {
                        TempData["CreateLeaveMsg"] =
                            "FMLA Leave Created Successfully. Failed to Send Email.";
                    }
                }
                return RedirectToAction("Index", "Absence");
            }

            ModelState.AddModelError("API Error", "Save Error. Please try later or report to Admin");
            return View("CreateFMLA_2", model);
        }

        /// <summary>
        /// Adds FMLA-only errors and may rewrite ApplicationGroupId, then returns the overall
        /// ModelState validity.
        /// </summary>
        private bool FMLSpecificValidations(FMLRequestViewModel model)
        {
            // FMLA Specific
            if (model.SelectedLeaveType == 0)
            {
                // SelectedLeaveType 0 means no FMLA case was chosen.
                ModelState.AddModelError("", "Please choose the FMLA Case to associate this absence");
            }

            // Check for all dates between eligibility dates
            {
                // Both dates must lie inside the chosen case's eligibility window, and only one
                // message is added even if both fall outside. A null bound makes its comparison
                // false, so that bound is not enforced. For example, with window 03/01–03/31,
                // start 03/10 and end 04/02 give the error through the end-date branch.
                if (model.StartDate < model.SelectedStartDate ||
                    model.StartDate > model.SelectedEnddate)
                {
                    ModelState.AddModelError("StartDate",
                        "Absence Start Date and End Date should not be outside of the selected FMLA request eligibility dates");
                } 
                else if (model.EndDate < model.SelectedStartDate ||
                    model.EndDate > model.SelectedEnddate)
                {
                    ModelState.AddModelError("StartDate",
                        "Absence Start Date and End Date should not be outside of the selected FMLA request eligibility dates");
                }
                
                // silently change FMLA Leave Type to FMLA Military Caregiver for those who selected FMLA Military (d/t opposite processing in database)
                if (model.SelectedLeaveType == (int)ReasonConstant.Military) {
                    // 6 is the value CustomDataFormatEdit labels "FMLA Military Caregiver". The
                    // change happens before ValidateLeaveAvailabilityAsync, so the availability
                    // check already sees the new group.
                    model.ApplicationGroupId = 6;
                }
            }
            
            return ModelState.IsValid;
        }
        #endregion

        #region "Sick Leave"
        /// <summary>
        /// An id above DefaultPrimaryKeyValue opens EditSickLeave with the stored case, read with
        /// the given workflowId. Otherwise an empty CreateSickLeave form is shown.
        /// </summary>
        public async Task<ActionResult> CreateSickLeave(int id = 0, int workflowId = 0)
        {
            // Clear all entries. Because we are passing values from the forms - attributes will be hits when the page is redirected
            if (ModelState != null)
            {
                ModelState.Clear();
            }
            SLRequestViewModel model = new SLRequestViewModel();
            if (id > Constants.DefaultPrimaryKeyValue)
            {
                AbsenceRequest request = await api.GetAbsenceRequestDetailsAsync(id,workflowId);
                model = mapper.Map<SLRequestViewModel>(request);
                GetViewModelFromDomainModel(model, request);

                if (request.AbsenceDetails.Count > 0)
                {
                    model.AbsenceDayDetailsOnEdit = CustomDataFormatEdit(request.AbsenceDetails.ToList());
                }

                // For workflow cases, the workflow id, its stored attachments and the
                // documentation due date are carried into the form. IsPreviousWorkflow records
                // that the case was already a workflow, which stops ValidateLeaveAvailabilityAsync
                // from replacing its message.
                if (model.IsWorkFlow)
                {

                    model.AbsworkFlowId = request.AbsWorkFlow.AbsWorkFlowId;
                    model.WFModel.AbsWorkflowAttachment = request.AbsWorkFlow.AbsWorkFlowAttachments;
                    model.ShowSubmitButton = true;
                    model.DocuDueDate = request.DocumentationDueDate;
                    model.IsPreviousWorkflow = model.IsWorkFlow;
                }

                return View("EditSickLeave", model);

            }

            return View("CreateSickLeave", model);
        }

        // Create Sick Leave Absence
        [HttpPost]
        public async Task<ActionResult> CreateSickLeave(SLRequestViewModel model)
        {
            // Clear all entries. Because we are passing values from the forms - attributes will be 
            // hits when the page is redirected
            if (ModelState != null)
            {
                ModelState.Clear();
            }

            // First stage, the same as the other forms: base checks and then the availability
            // check. A base failure returns the edit or create form at once, and a passing
            // availability check shows CreateSickLeave_2.
            if (model.IsValidationSuccess == false)
            {
                if (BaseModelValidations(model) == false)
                {
                    if (model.IsEdit)
                    {
                        return View("EditSickLeave", model);
                    }
                    return View("CreateSickLeave", model);
                }

                // We need start date and end date details when it is a csae edit
                // so that we can make sure that there is no overlapping leaves
                if (model.AbsenceRequestId > Constants.DefaultPrimaryKeyValue)
                {
                    // On edit, the stored workflow attachments and status are reloaded.
                    // IsPreviousWorkflow is taken from the posted IsWorkFlow before the
                    // availability check can set it.
                    AbsenceRequest request = await api.GetAbsenceRequestDetailsAsync(model.AbsenceRequestId, model.AbsworkFlowId);
                    model.AbsenceDayDetailsOnEdit = request.AbsenceDetails;
                    model.WFModel.AbsWorkflowAttachment = request.AbsWorkFlow?.AbsWorkFlowAttachments;
                    model.StatusDesc = request.AbsenceCaseStatuses.StatusDesc;
                    model.IsPreviousWorkflow = model.IsWorkFlow;
                }


                // Check if the leave is available
                bool isValidationSuccess = await ValidateLeaveAvailabilityAsync(model);

                if (isValidationSuccess)
                {
                    // The due date found by the availability check is copied to the field the
                    // confirmation view uses.
                    model.DocuDueDate = model.DocumentationDueDate;

                    return View("CreateSickLeave_2", model);
                }

            }

            // Reached on the confirming post, and also on a first post whose availability check
            // failed. In the latter case ModelState is already invalid and the else branch below
            // re-renders with those errors.
            model.WFModel.FileAttachments = model.FileAttachments;
            // The workflow and attachment checks run on every pass that reaches here;
            // SickLeaveWFValidations adds nothing unless IsWorkFlow is set.
            SickLeaveWFValidations(model);
            ValidateAttachments(model.WFModel);

            if (model.EndDate == model.PreviousEndDate)
            {
                // When the end date is unchanged, errors under the empty model-level key are
                // dropped. In this action those include the two date rules from
                // SickLeaveWFValidations, so a case that started earlier can be resubmitted
                // without moving its end date.
                ModelState.Remove("");
            }

            if (ModelState.IsValid)
            {
                // Convert ViewModel to API Model
                model.dtoApiModel = mapper.Map<AbsenceRequestDTO>(model);

                //Construct Domain Model - On Create or Edit, model will have all Entity data and calling this method will append some and override some properties.
                model.ConstructDomainModelObject(employeeName, employeeEIN);

                // The attachment data from the workflow model is set on the DTO as the last step
                // before saving.
                model.dtoApiModel.AbsWorkflowAttachment = CopyAttachmentsIntoModel(model.WFModel);

                int? id = await api.SaveAbsenceAsync(model.dtoApiModel);


                // All good, save was successfull.
                if (id > Constants.DefaultPrimaryKeyValue)
                {
                    bool IsPartialDate = false;

                    DateTime? StartDate = (model.StartDate == null) ? null : model.StartDate.Value.Add(
                                                                (model.partialdayStartTime != null) ?
                                                                model.partialdayStartTime.Value.TimeOfDay : TimeSpan.Zero);
                    DateTime? EndDate = (model.EndDate == null) ? null : model.EndDate.Value.Add(
                                                               (model.partialdayEndTime != null) ?
                                                                model.partialdayEndTime.Value.TimeOfDay : TimeSpan.Zero);
                    if (model.partialdayStartTime != null)
                    {
                        IsPartialDate = true;
                    }

                    TempData["Title"] = "Sick Leave Submitted";
                    if (model.IsEdit)
                    {
                        // An edit sends an email only when the end date moved. That modify email
                        // always uses the SickLeave group and passes false for partial-day.
                        if (model.PreviousEndDate != model.EndDate)
                        {
                            var IsEmailSent = await api.SendAbsenceEmailAsync(null,(int)Constants.EmailAbsTypeEnums.ModifyAbsence,(int)Constants.ApplicationGroups.SickLeave, 
                                            employeeEIN, id.GetValueOrDefault(),StartDate, EndDate, model.PreviousEndDate, 0, id.GetValueOrDefault(), false);
                            if (IsEmailSent)
                            {
                                TempData["CreateLeaveMsg"] =
                                    "Sick Leave Updated Successfully. Email Sent.";
                            }
                            else
                            {
                                TempData["CreateLeaveMsg"] =
                                "Sick Leave Updated Successfully. Failed to send Email.";
                            }

                        }
                        else
                        {
                            TempData["CreateLeaveMsg"] =
                                "Sick Leave Updated Successfully.";
                        }
                    }
                    else
                    {
                        // The saved id also fills the argument that the personal and FMLA calls
                        // leave at 0.
                        var IsEmailSent = await api.SendAbsenceEmailAsync(null,(int)Constants.EmailAbsTypeEnums.CreateNewAbsence,
                                    model.ApplicationGroupId, employeeEIN, id.GetValueOrDefault(), StartDate,
                                    EndDate, null, 0,  id.GetValueOrDefault(), IsPartialDate );

                        if (IsEmailSent)
                        {
                            TempData["CreateLeaveMsg"] =
                                "Sick Leave Created Successfully. Email Sent.";
                        }
                        else
                        {
                            TempData["CreateLeaveMsg"] =
                                    "Sick Leave Created Successfully. Failed to Send Email.";
                        }
                    }
                    return RedirectToAction("Index", "Absence");
                }

                // A failed save falls through to the final return, which shows the CreateSickLeave
                // view with this error.
                ModelState.AddModelError("API Error", "Save Error. Please try later or report to Admin");

            }
            else
            {
                // Invalid input on an existing case reloads its attachments, status and grouped
                // day summary before showing the confirmation view again. New requests return to
                // the step-one form, or to EditSickLeave with submitting disabled when
                // EditSubmitFromStep1 is set.
                if (model.AbsenceRequestId > 0)
                {
                    AbsenceRequest request = await api.GetAbsenceRequestDetailsAsync(model.AbsenceRequestId, model.AbsworkFlowId);
                    model.WFModel.AbsWorkflowAttachment = request.AbsWorkFlow?.AbsWorkFlowAttachments;
                    model.StatusDesc = request.AbsenceCaseStatuses.StatusDesc;
                    model.IsPreviousWorkflow = model.IsWorkFlow;
                    if (request.AbsenceDetails.Count > 0)
                    {
                        model.AbsenceDayDetailsOnEdit = CustomDataFormatEdit(request.AbsenceDetails.ToList());
                    }

                    return View("CreateSickLeave_2", model);
                }else
                {
                    if (model.EditSubmitFromStep1)
                    {
                        model.IsSubmitButtonEnabled = false;
                        return View("EditSickLeave", model);
                    }

                    return View("CreateSickLeave", model);
                }
                
            }

            return View("CreateSickLeave", model);
        }

        // Handles attachment download
        public async Task<IActionResult> ViewCaseAttachmentAsync(int id)
        {


            // The attachment is returned only when its workflow belongs to the current employee. A
            // missing attachment, a missing workflow or another owner all lead to the error
            // message and the redirect.
            AbsWorkFlowAttachment attachment = await api.GetAbsenceAttachmentAsync(id);


            if (attachment != null && attachment.AbsWorkFlows?.Ein == employeeEIN)
            {
                var fileName = attachment.FileName;

                // The content type is derived from the file name.
                var type = MimeTypes.GetMimeType(fileName);


                // With Inline false, ToString yields an attachment disposition that carries the
                // file name, so browsers offer a download instead of showing the file.
                var cd = new ContentDisposition
                {
                    FileName = fileName,
                    Inline = false,  // false = prompt the user for downloading;  true = browser to try to show the file inline
                };
                Response.Headers.Add("Content-Disposition", cd.ToString());

                return File(attachment.FileData, type);


            }

            // The message is shown once by Index after the redirect.
            TempData["CreateLeaveMsg"] = "There is an error in the download process. Please try again later.";

            return RedirectToAction("Index", "Absence");
        }

        #endregion

        #endregion
    }
}

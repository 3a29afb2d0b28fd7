/*
 * Serves the employee pages for Health and Accident (H&A) absence requests: a paged dashboard,
 * detail and history partials, cancellation, creation, editing and attachment download. Each
 * action calls the injected ApiMethods client with the employeeEIN and employeeName that
 * BaseController provides. Actions that change data report back through TempData, which Index
 * reads on the next request. Creation takes two posts: CreateHALeave applies the date rules and
 * the availability check, then CreateHALeave_2 checks notes, certification and attachments and
 * saves. Editing reuses the same rules, and the model's IsValidationSuccess flag decides whether a
 * post validates again or saves.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using CYRODOR.OHMS.Domain.Common;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using CYRODOR.OHMS.Domain.Enum;
using CYRODOR.OHMS.Employee.Models;
using Newtonsoft.Json.Linq;
using OHMS.Employee.Controllers;
using OHMS.Employee.Interface;
using System.Net.Mime;

namespace CYRODOR.OHMS.Employee.Controllers
{
	public class HAController : BaseController
	{
		private readonly IConfiguration Configuration;
		private readonly ApiMethods api;
		/// <summary>
		/// Kept as a string because it comes straight from configuration.
		/// EmployeeHALeaveRequestsAsync converts it to an int on every request.
		/// </summary>
		private readonly string pageSize;
		private readonly IMapper mapper;
		private readonly IHostEnvironment host;

		public HAController(IConfiguration configuration,ApiMethods api, IMapper map, IHostEnvironment host) {
			Configuration = configuration;
			// Falls back to "10" when the EmpDashboardDefaultPageSize key is missing. A value that
			// is present but not numeric is stored anyway and makes Convert.ToInt32 throw on the
			// first dashboard load.
			pageSize = Configuration["EmpDashboardDefaultPageSize"] ?? "10";
			this.api = api;
			this.mapper = map;
			this.host = host;
		}
		
		/// <summary>
		/// TempData entries are removed once they are read, so the message box shows only on the
		/// first load after a redirect from a cancel, create or edit action. The page itself always
		/// starts on page 1, newest case first.
		/// </summary>
		public async Task<IActionResult> Index()
		{
			if (TempData["CreateLeaveMsg"] != null)
			{
				ViewBag.MBStatus = true;
				ViewBag.MBTitle =TempData["Title"];
				ViewBag.MBMessage =TempData["CreateLeaveMsg"];
			}
			ELDashboardListViewModel model = await EmployeeHALeaveRequestsAsync("AbsenceCaseId desc", pageSize, 1);
			var balances = await api.GetEmpDashboardBalanceHrsAsync(employeeEIN);
			// Shows the HealthWelfare balance as H&A hours. The service date is shown so the
			// six-month eligibility rule in HAFirstLevelValidationsAsync can be seen on the
			// dashboard.
			model.HAHours = balances.HealthWelfare.ToString();
			var employeeDetail = await api.GetEmployeeDetailsAsync(employeeEIN);
			model.ServiceDate = employeeDetail.ServDate;
			return View("Index", model);
		}

		public async Task<IActionResult> IndexFilter(ELDashboardListViewModel model)
		{
			// Reloads page 1 with the default sort, the same data Index builds, but without the
			// balance, service date or message-box values.
			ELDashboardListViewModel newModel = await EmployeeHALeaveRequestsAsync("AbsenceCaseId desc", pageSize, 1);
			return View("Index", newModel);
		}

		[HttpGet]
		public async Task<IActionResult> IndexPaged(string sort,int page)
		{
			// Serves AJAX paging and sorting. An empty sort falls back to newest case first, and
			// the result is rendered as the HADashboard partial rather than the full page.
			ELDashboardListViewModel newModel = await EmployeeHALeaveRequestsAsync(string.IsNullOrEmpty(sort) ? "AbsenceCaseId desc" : sort, pageSize, page);
			return PartialView("HADashboard", newModel);
		}

		/// <summary>
		/// Shared by all dashboard actions. A page of zero or less becomes page 1, so page=-3 gives
		/// page 1. The group value 4 is the one CustomDataFormatEdit labels "H &amp; A", which
		/// keeps the list to that leave type.
		/// </summary>
		public async Task<ELDashboardListViewModel> EmployeeHALeaveRequestsAsync(string sort, string pageSize, int page)
		{
			int defaultPageIndex = page > 0 ? page : 1;
			var convertPageSize = Convert.ToInt32(pageSize);
			return await api.GetPagedAbsenceLeavesAsync(employeeEIN, 4, sort, defaultPageIndex, convertPageSize);
		}

		public async Task<ActionResult> ShowAbsenceDetails(int id, int workflowId = 0)
		{
			var requestDetail = await api.GetAbsenceRequestDetailsAsync(id, 0);
			if (requestDetail != null)
			{
				// Only the workflow id is known here, so a new AbsWorkFlow carrying just that id
				// is attached for the partial view to read. Any workflow data returned by the API
				// is replaced.
				requestDetail.AbsWorkFlow = new AbsWorkFlow { AbsWorkFlowId = workflowId };
				return PartialView("_AbsenceDetails", requestDetail);
			}
			else
			{
				return View("Index");
			}
		}

		public async Task<ActionResult> ShowAbsenceHistory(int id)
		{
			var historyList = await api.GetAbsenceRequestHistoryAsync(id);
			return PartialView("_AbsenceHistory", historyList);
		}

		/// <summary>
		/// Cancels outright, unlike SendCancelAbsenceRequest, which only asks an admin to cancel.
		/// The email type argument comes from the form; the EIN and the actor name come from the
		/// base controller.
		/// </summary>
		[HttpPost]
		[ValidateAntiForgeryToken]
		public async Task<ActionResult> CancelAbsenceRequest(int type,string ein,int id)
		{
			// Ownership check: the case is loaded and its Ein compared with the current
			// employee's. A missing case gives null, which also fails the comparison, so both
			// cases return 404 before any status change.
			if ((await api.GetAbsenceRequestDetailsAsync(id))?.Ein != employeeEIN)
			{
				return NotFound();
			}
			var result = await api.UpdateAbsenceCaseStatusAsync(employeeName, id, (int)Constants.AbsenceCaseStatuses.Cancelled);
			if (result.IsSuccessStatusCode)
			{
				// Email is attempted only after the status update succeeds. A failed email does
				// not undo the cancellation; it only changes the TempData message.
				var emailResult = await api.SendAbsenceEmailAsync(null, (int)Constants.EmailAbsTypeEnums.CancelAbsence, type, employeeEIN, id);
				if (emailResult)
				{
					TempData["CreateLeaveMsg"] = "H&A Request Cancelled. Email Sent.";
				}
				else
				{
					TempData["CreateLeaveMsg"] = "H&A Request Cancelled. Failed to Send Email/Email Not available";
				}
			}
			else
			{
				TempData["CreateLeaveMsg"] = "API Error: Failed to send cancel request. Please try again or report to admin";
			}
			return RedirectToAction("Index", "HA");
		}

		[HttpPost]
		[ValidateAntiForgeryToken]
		public async Task<ActionResult> SendCancelAbsenceRequest(int id)
		{
			if ((await api.GetAbsenceRequestDetailsAsync(id))?.Ein != employeeEIN)
			{
				return NotFound();
			}
			// Moves the case to CancelRequested rather than Cancelled and sends no email. The same
			// ownership check as CancelAbsenceRequest guards it.
			var result = await api.UpdateAbsenceCaseStatusAsync(employeeName, id, (int)Constants.AbsenceCaseStatuses.CancelRequested);
			if (result.IsSuccessStatusCode)
			{
				TempData["CreateLeaveMsg"] = "Cancel Request Sent to Admin.";
			}
			else
			{
				TempData["CreateLeaveMsg"] = "API Error: Failed to send delete request";
			}
			return RedirectToAction("Index", "HA");
		}

		/// <summary>
		/// Date rules shared by create and edit, checked only when model binding already succeeded.
		/// All rules run and each adds its own error, so one post can show several messages.
		/// </summary>
		private async Task HAFirstLevelValidationsAsync(HALRequestViewModel model)
		{
			if (ModelState.IsValid)
			{
				// The past-date rule applies only to new requests (not editing, or no id yet). An
				// existing case that has already started can therefore keep a start date before
				// today.
				if (!model.IsEdit || model.AbsenceRequestId == 0)
				{
					if (model.StartDate < DateTime.Today)
					{
						ModelState.AddModelError(nameof(model.StartDate), "You cannot apply leave for a past date");
					}
				}
				if (model.StartDate > DateTime.Today.AddMonths(3))
				{
					ModelState.AddModelError(nameof(model.StartDate), "You cannot schedule an absence more than 3 months in the future");
				}
				if (model.EndDate < model.StartDate)
				{
					ModelState.AddModelError(nameof(model.EndDate), "End Date cannot be past start date");
				}
				var employeedetail = await api.GetEmployeeDetailsAsync(employeeEIN);
				// If the employee details cannot be loaded, now is used as the service date. The
				// start date must then be at least six months from today, which in practice
				// rejects the request.
				DateTime serviceDate = employeedetail?.ServDate ?? DateTime.Now;
				if (model.StartDate < serviceDate.AddMonths(6))
				{
					ModelState.AddModelError("","H&A insurance is available only after six months of service.");
				}
				// 182 days is 26 weeks × 7. With start day S, an end of S+182 passes and S+183
				// fails. If either date is null the lifted comparison is false and no error is
				// added.
				if (model.EndDate > model.StartDate?.AddDays(182))
				{
					ModelState.AddModelError("","H&A duration cannot span for more than 26 weeks.");
				}
				// Both dates must fall in the same calendar year. If only one date is null the two
				// years differ and the error is added; if both are null they compare equal.
				if (model.StartDate?.Year != model.EndDate?.Year)
				{
					ModelState.AddModelError("", "H&A can be created within a calender year only.");
				}
			}
		}

		/// <summary>
		/// Checks for the second step, run only once the model is in workflow mode, which
		/// CreateHALeave and ValidateLeaveAvailabilityAsync turn on after the availability check
		/// passes. Notes and the certification checkbox are required.
		/// </summary>
		private void HASecondLevelValidations(HALRequestViewModel model)
		{
			if (model.IsWorkFlow)
			{
				if(model.EmployeeNotes == null || String.IsNullOrEmpty(model.EmployeeNotes))
				{
					ModelState.AddModelError("EmployeeNotes", "Leave Description is required");
				}

				if (!model.IsEmployeeCertify)
				{
					ModelState.AddModelError(nameof(model.IsEmployeeCertify), "Please check this box");
				}
			}
		}

		private void HAEditValidations(HALRequestViewModel model)
		{
			if (model.IsWorkFlow)
			{
				if (model.EmployeeNotes == null || String.IsNullOrEmpty(model.EmployeeNotes))
				{
					ModelState.AddModelError("EmployeeNotes", "Leave Description is required");
				}

				if (!model.IsEmployeeCertify)
				{
					ModelState.AddModelError(nameof(model.IsEmployeeCertify), "Please check this box");
				}


				// An already-started case (start on or before today) may not be given an end date
				// in the past. For a future case the end only has to be on or after the start.
				if (model.StartDate <= DateTime.Today)
				{
					if (model.EndDate < DateTime.Today)
					{
						ModelState.AddModelError("","End Date cannot be past date");
					}

				}

				if (model.StartDate >= DateTime.Today)
				{
					if (model.EndDate < model.StartDate)
					{
						ModelState.AddModelError("","End Date cannot be before start date");
					}

				}

				if (model.EndDate > model.StartDate?.AddDays(182))
				{
					ModelState.AddModelError("","H&A duration cannot span for more than 26 weeks.");
				}
				if (model.StartDate?.Year != model.EndDate?.Year)
				{
					ModelState.AddModelError("","H&A can be created within a calender year only.");
				}
			}
		}

		public ActionResult CreateHALeave()
		{
			HALRequestViewModel model = new HALRequestViewModel();
			return View("CreateHALeave", model);
		}

		[HttpPost]
		public async Task<ActionResult> CreateHALeave(HALRequestViewModel model)
		{
			await HAFirstLevelValidationsAsync(model);
			if (!ModelState.IsValid)
			{
				return View("CreateHALeave", model);
			}

			//Availability Validation
			model.HACaseMessage = "";
			// Asks the API whether the dates overlap existing leave and whether the employee
			// qualifies. The status code chooses which message the employee sees.
			ValidationResponse response = await api.OverlapDateValidationAsync(employeeEIN, model.StartDate, model.EndDate, model.ApplicationGroupId);
			if (response != null)
			{
				// Any code other than PermissionNotNeeded is handled below. Code 100 gets the
				// under-three-consecutive-days message, code 140 gets both the sick-leave and the
				// three-day messages, and any other code shows the API's own description.
				if (response.StatusCode != (int)Constants.ValidationStatusCode.PermissionNotNeeded)
				{
					if (response.StatusCode == 100)
					{
						ModelState.AddModelError("", "This leave does not qualify for Health and Accident insurance because the absence you are requesting is less than 3 consecutive days of missed work.");
					}
					else if (response.StatusCode == 140)
					{
						ModelState.AddModelError("", "Sick Leave must be exhausted to be eligible for H&A insurance.");
						ModelState.AddModelError("", "This leave does not qualify for Health and Accident insurance because the absence you are requesting is less than 3 consecutive days of missed work.");
					}
					else if (response.StatusCode == 110)
					{
						// Code 110 blocks the request only when the H&A starts today or earlier. A
						// future start gets just a ViewBag warning, and the flow continues to the
						// second step.
						if (model.StartDate > DateTime.Today)
						{
							ViewBag.Msg = "Sick Leave must be exhausted before the start of the H&A case to be eligible for H&A insurance.";
						}
						else
						{
							ModelState.AddModelError("", "Sick Leave must be exhausted to be eligible for H&A insurance.");
						}
					}
					else
					{
						ModelState.AddModelError("", response.StatusDescription);
					}
				}
				if (ModelState.IsValid)
				{
					// The per-day rows are collapsed into one row per leave type. The first row's
					// documentation due date becomes the due date of the whole request.
					model.ValidationResponseOnCreate = CustomDataFormat(response.ValidateLeaveResponseTable.ToList());
					model.DocumentationDueDate = model.ValidationResponseOnCreate.FirstOrDefault()?.DocumentationDueDate;
				}
			}
			else
			{
				ModelState.AddModelError("", "Overlapping validation API error");
			}
			if (!ModelState.IsValid)
			{
				return View("CreateHALeave", model);
			}
			model.IsWorkFlow = true;
			model.ShowSubmitButton = true;
			// response cannot be null here, because a null response added a model error and
			// returned above.
			model.HACaseMessage = response.StatusDescription;
			return View("CreateHALeave_2", model);
		}

		[HttpPost]
		public async Task<ActionResult> CreateHALeave_2(HALRequestViewModel model)
		{
			HASecondLevelValidations(model);
			// Uploaded files are bound on the outer model and copied into WFModel so that
			// ValidateAttachments and CopyAttachmentsIntoModel work on one object.
			model.WFModel.FileAttachments = model.FileAttachments;
			//Attachment Validation
			ValidateAttachments(model.WFModel);

			if (ModelState.IsValid)
			{
				AbsenceRequestDTO halApiModel = new AbsenceRequestDTO();
				if (model != null)
				{
					halApiModel = mapper.Map<AbsenceRequestDTO>(model);
				}
				// Server-side values overwrite whatever the mapper copied from the posted form.
				// These are the employee source, the EmployeeSubmitted status, the EIN and the
				// audit fields.
				halApiModel.LeaveSourceId = (int)LeaveSourceEnum.Employee;
				halApiModel.AbsenceCaseStatusId = (int)AbsenceCaseStatusEnum.EmployeeSubmitted;
				halApiModel.Ein = employeeEIN;
				halApiModel.CreatedBy = employeeName;
				halApiModel.CreatedDate = DateTime.Now;
				halApiModel.ModifiedBy = employeeName;
				halApiModel.ModifiedDate = DateTime.Now;
				halApiModel.AbsWorkflowAttachment = CopyAttachmentsIntoModel(model.WFModel);
				int? saveAbsenceId = await api.SaveAbsenceAsync(halApiModel);
				// A null id compares as false, so both null and non-positive ids fall through to
				// the save-error branch and redisplay the form.
				if (saveAbsenceId > 0)
				{
					TempData["Title"] = "H&A Leave Submitted";
					// The email uses the id returned by the save as the case id, while
					// AbsenceRequestId is passed separately and is usually 0 for a new request.
					var emailResult = await api.SendAbsenceEmailAsync(null, (int)Constants.EmailAbsTypeEnums.CreateNewAbsence, 4, halApiModel.Ein, saveAbsenceId ?? 0, halApiModel.StartDate, halApiModel.EndDate, null, halApiModel.AbsenceRequestId);
					if (emailResult)
					{
						TempData["CreateLeaveMsg"] = "H&A Leave has been submitted and sent to admin review. Email Sent.";
					}
					else
					{
						TempData["CreateLeaveMsg"] = "H&A Leave has been submitted and sent to admin review. Failed to Send Email.";
					}
					return RedirectToAction("Index", "HA");
				}
				else
				{
					ModelState.AddModelError("API Error", "Save Error");
				}
			}
			// With no view name this renders the view named after the action, CreateHALeave_2,
			// with the validation errors.
			return View(model);
		}

		public async Task<ActionResult> EditHALeave(int id,int workflowId)
		{
			HALRequestViewModel model = new HALRequestViewModel() ;
			// An id of zero or less opens the empty create form instead of an edit form.
			if (id > 0)
			{
				var requestDetail = await api.GetAbsenceRequestDetailsAsync(id,workflowId);
				if (requestDetail == null)
				{
					return RedirectToAction("Index", "HA");
				}
				model = mapper.Map<HALRequestViewModel>(requestDetail);
				GetViewModelFromDomainModel(model, requestDetail);
				// When the case has day rows, the raw rows set by GetViewModelFromDomainModel are
				// replaced with one row per leave type.
				if (requestDetail.AbsenceDetails.Count > 0)
				{
					model.AbsenceDayDetailsOnEdit = CustomDataFormatEdit(requestDetail.AbsenceDetails.ToList());
				}
				model.StatusDesc = requestDetail.AbsenceCaseStatuses.StatusDesc;
				model.ShowSubmitButton = false;
				// Closed, cancelled or cancel-requested cases are read-only. Any other status
				// allows editing the end date and shows the submit button.
				if (!(model.StatusDesc == "Closed (Manual)" || model.StatusDesc == "Cancelled" || model.StatusDesc == "Cancel Requested" || model.StatusDesc == "Closed (Auto)"))
				{
					model.CanEditEndDate = true;
					model.ShowSubmitButton = true;
				}
				// PreviousEndDate is kept so the edit post can tell whether the end date changed.
				// Only a change triggers the modify email.
				model.PreviousEndDate = model.EndDate;
				if (model.IsWorkFlow)
				{
					model.AbsworkFlowId = requestDetail.AbsWorkFlow.AbsWorkFlowId;
				    model.WFModel.AbsWorkflowAttachment = requestDetail.AbsWorkFlow.AbsWorkFlowAttachments;
				}

				var balances = await api.GetEmpDashboardBalanceHrsAsync(employeeEIN);
				// Any remaining sick-leave balance turns on an alert on the edit page, since the
				// create rules say sick leave must be exhausted for H&A.
				if(balances.SickLeave > 0)
				{
					model.ShowSLAlert = true;
				}
				if(requestDetail.DocumentationDueDate!= null)
				{
					model.DocuDueDate = requestDetail.DocumentationDueDate;
				}
				return View("EditHALeave", model);
			}
			else
			{
				return View("CreateHALeave", model);
			}
		}

		[HttpPost]
		public async Task<ActionResult> EditHALeave(HALRequestViewModel model)
		{
			await HAFirstLevelValidationsAsync(model);

			if (!ModelState.IsValid && !model.IsEdit)
			{
				return View("CreateHALeave", model);
			}

			if (!ModelState.IsValid && model.IsEdit)
			{
				return View("EditHALeave", model);
			}


			// First pass. For an existing case, the stored day rows, attachments and status are
			// reloaded so the redisplayed form shows current data.
			if (!model.IsValidationSuccess)
			{
				if (model.AbsenceRequestId > 0)
				{
					var previousDetail = await api.GetAbsenceRequestDetailsAsync(model.AbsenceRequestId, model.AbsworkFlowId);
					model.AbsenceDayDetailsOnEdit = previousDetail.AbsenceDetails;
					model.WFModel.AbsWorkflowAttachment = previousDetail.AbsWorkFlow?.AbsWorkFlowAttachments;
					model.StatusDesc = previousDetail.AbsenceCaseStatuses.StatusDesc;
					model.IsPreviousWorkflow = model.IsWorkFlow;
				}
				var validationFlagSuccess = await ValidateLeaveAvailabilityAsync(model);
				if (validationFlagSuccess)
				{
					if (ModelState.IsValid && !model.IsEdit)
					{
					return View("CreateHALeave_2", model);
					}
					else if (ModelState.IsValid && model.IsEdit)
					{
						model.IsEditCreate = true;
						return View("EditHALeave", model);
					}
				}
				else
				{
				
					// On a failed check the edit form is shown with submit disabled. When model
					// errors exist, the day rows are cleared so stale rows are not shown next to
					// the errors.
					if (model.IsEdit)
					{
						if(!ModelState.IsValid)
						{
							model.AbsenceDayDetailsOnEdit = null;
						}
						
						model.IsSubmitButtonEnabled = false;
						return View("EditHALeave", model);
					}
					else
					{
						return View("CreateHALeave", model);
					}
				}

			}
			HASecondLevelValidations(model);
			model.WFModel.FileAttachments = model.FileAttachments;
			//Attachment Validation
			ValidateAttachments(model.WFModel);
			if (ModelState.IsValid)
			{
				// Unlike CreateHALeave_2, this save does not set the status, source, EIN or
				// created fields. Those come only from the mapped model.
				AbsenceRequestDTO halApiModel = new AbsenceRequestDTO();
                if (model != null)
				{
					halApiModel = mapper.Map<AbsenceRequestDTO>(model);
				}
				halApiModel.ModifiedBy = employeeName;
				halApiModel.ModifiedDate = DateTime.Now;
				halApiModel.AbsWorkflowAttachment = CopyAttachmentsIntoModel(model.WFModel);
				int? saveAbsenceId = await api.SaveAbsenceAsync(halApiModel);
				if(saveAbsenceId > 0)
				{
					TempData["Title"] = "H&A Submitted";
					// An email is sent only when the end date changed. Otherwise no CreateLeaveMsg
					// is set, so Index shows no message box after the redirect.
					if (model.PreviousEndDate != model.EndDate)
					{

						var emailResult = await api.SendAbsenceEmailAsync(null, (int)Constants.EmailAbsTypeEnums.ModifyAbsence, 4, employeeEIN, halApiModel.AbsenceRequestId, halApiModel.StartDate, halApiModel.EndDate, model.PreviousEndDate);
						if (emailResult)
						{
							TempData["CreateLeaveMsg"] = "H&A Leave Updated Successfully. Email Sent.";
						}
						else
						{
							TempData["CreateLeaveMsg"] = "H&A Leave Updated Successfully. Failed to send email.";
						}
					}
					
					return RedirectToAction("Index", "HA");
				}
				else
				{
					ModelState.AddModelError("API Error", "H&A Update API Error");
				}


			}
			// Save failed or validation errors remain, so the status and attachments are reloaded
			// from the API before the edit form is shown again.
			var requestDetail = await api.GetAbsenceRequestDetailsAsync(model.AbsenceRequestId, model.AbsworkFlowId);
			model.StatusDesc = requestDetail.AbsenceCaseStatuses.StatusDesc;
			model.WFModel.AbsWorkflowAttachment = requestDetail.AbsWorkFlow?.AbsWorkFlowAttachments;
			return View("EditHALeave", model);
		}

		public async Task<IActionResult> ViewCaseAttachment(int id)
		{
			AbsWorkFlowAttachment attachment = await api.GetAbsenceAttachmentAsync(id);
			// The file is returned only when the attachment's workflow belongs to the current
			// employee. Any other case sends the employee to the Absence dashboard with an error
			// message.
			if (attachment != null && attachment.AbsWorkFlows?.Ein == employeeEIN)
			{
				string fileName = attachment.FileName;
				string mimeType = MimeTypes.GetMimeType(fileName);
				// Inline is false, so the browser is told to download the file rather than display
				// it.
				var cd = new ContentDisposition
				{
					FileName = fileName,
					Inline = false // false = prompt the user for downloading;  true = browser to try to show the file inline
				};
				Response.Headers.Add("Content-Disposition", cd.ToString());
				return File(attachment.FileData, mimeType);
			}
			else
			{
				TempData["CreateLeaveMsg"] = "There is an error in the download process. Please try again later.";
				return RedirectToAction("Index", "Absence");
			}
		}


		/// <summary>
		/// Turns per-day validation rows into one row per leave description, holding that type's
		/// dates as ranges and its summed hours. Rows are sorted by start date, and a run of
		/// consecutive days becomes one range. For example, days d, d+1, d+2 and d+7 give "d - d+2,
		/// d+7 - d+7". A repeated date (difference 0) leaves the range unchanged but its hours are
		/// still added.
		/// </summary>
		private ICollection<ValidateLeaveResponse> CustomDataFormat(List<ValidateLeaveResponse> ValidateResponeFromSP)
		{
			ICollection<ValidateLeaveResponse> ValidateResponeToGridView = new List<ValidateLeaveResponse>();
			foreach (var leaveDescription in ValidateResponeFromSP.GroupBy(a => a.LeaveDescription).Select(a => a.Key))
			{
				ValidateLeaveResponse validateLeaveResponse = new ValidateLeaveResponse();
				validateLeaveResponse.LeaveDescription = leaveDescription;
				bool initialLeaveType = true;
				DateOnly beginDate = default(DateOnly), tempBeginDate = default(DateOnly), tempEndDate = default(DateOnly);
				bool isCombinedLeave = false;
				foreach (var record in ValidateResponeFromSP.Where(a => a.LeaveDescription == leaveDescription).OrderBy(a => a.LeaveStartDate))
				{
					isCombinedLeave = false;
					if (initialLeaveType)
					{
						validateLeaveResponse.LeaveDescription = record.LeaveDescription;
						validateLeaveResponse.DocumentationDueDate = record.DocumentationDueDate;
						// Status and due date come from the earliest row of each type. The code
						// "SuccessDocumentation" is turned into readable text.
						validateLeaveResponse.StatusDescription = record.StatusDescription == "SuccessDocumentation" ? "Success & Documentation Needed":record.StatusDescription;
						initialLeaveType = false;
						beginDate = tempBeginDate = tempEndDate = record.LeaveStartDate.Value.ToDateOnly();
					}
					else
					{
						tempEndDate = record.LeaveStartDate.Value.ToDateOnly();
						if (beginDate == default(DateOnly))
						{
							beginDate = tempBeginDate = tempEndDate;
						}
						if (tempEndDate.DayNumber - tempBeginDate.DayNumber == 1)
						{
							tempBeginDate = tempEndDate;
						}
						else if (tempEndDate.DayNumber - tempBeginDate.DayNumber != 0)
						{
							// A gap of more than one day closes the current range, adding it with
							// a comma and two spaces, and starts a new range at this date.
							validateLeaveResponse.LeaveDatesWithFormat += beginDate.ToString("MM/dd") + " - " + tempBeginDate.ToString("MM/dd") + ",  ";
							beginDate = tempBeginDate = tempEndDate;
						}
					}
					// Days-off rows count 8 hours only when their status code is the DaysOff
					// validation code, otherwise 0. Every other type adds the row's own hours.
					validateLeaveResponse.AbsenceHours += (record.ApplicationGroupId == (int)Constants.ApplicationGroups.DaysOff) ? ((record.StatusCode == (int)Constants.ValidationStatusCode.DaysOff) ? 8 : 0) : record.AbsenceHours;
						
				}
				// The last open range is added after the loop, so a single-day type still gets "d
				// - d".
				if (beginDate != default(DateOnly) && tempBeginDate != default(DateOnly))
				{
					validateLeaveResponse.LeaveDatesWithFormat = validateLeaveResponse.LeaveDatesWithFormat + beginDate.ToString("MM/dd") + " - " + tempBeginDate.ToString("MM/dd");
				}
				if (!isCombinedLeave)
				{
					ValidateResponeToGridView.Add(validateLeaveResponse);
				}
			}
			return ValidateResponeToGridView;
		}

		/// <summary>
		/// Edit-screen version of CustomDataFormat, grouped by application group instead of
		/// description. It builds the same consecutive-day ranges and sums nullable hours with null
		/// counted as 0. Unlisted group ids are labelled "Vacation".
		/// </summary>
		private ICollection<AbsenceDetail> CustomDataFormatEdit(List<AbsenceDetail> absenceDetails)
		{
			ICollection<AbsenceDetail> ValidateResponeToGridView = new List<AbsenceDetail>();
			foreach (var applicationGroupId in absenceDetails.GroupBy(a => a.ApplicationGroupId).Select(a => a.Key))
			{
				AbsenceDetail absenceDetailOnEdit = new AbsenceDetail();
				bool initialLeaveType = true;
				DateOnly beginDate = default(DateOnly), tempBeginDate = default(DateOnly), tempEndDate = default(DateOnly);
				bool isOnlyPartialLeave = false;
				decimal hours = 0;
				string leaveType = string.Empty;
				switch (applicationGroupId)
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

				foreach (var record in absenceDetails.Where(a => a.ApplicationGroupId == applicationGroupId).OrderBy(a => a.LeaveStartDate))
				{
					// A record counts as partial-day when both its start and end times are set.
					// The flag is overwritten on each record, so after the loop it reflects only
					// the last record.
					isOnlyPartialLeave = record.LeaveStartTime != null && record.LeaveEndTime != null;
					if (initialLeaveType)
					{
						initialLeaveType = false;
						beginDate = tempBeginDate = tempEndDate = record.LeaveStartDate.Value.ToDateOnly();
					}
					else
					{
						tempEndDate = record.LeaveStartDate.Value.ToDateOnly();
						if (beginDate == default(DateOnly))
						{
							beginDate = tempBeginDate = tempEndDate;
						}
						if (tempEndDate.DayNumber - tempBeginDate.DayNumber == 1)
						{
							tempBeginDate = tempEndDate;
						}
						else if (tempEndDate.DayNumber - tempBeginDate.DayNumber != 0)
						{
							absenceDetailOnEdit.LeaveDatesWithFormat += beginDate.ToString("MM/dd") + " - " + tempBeginDate.ToString("MM/dd") + ",  ";
							beginDate = tempBeginDate = tempEndDate;
						}
					}
					hours += record.AbsenceHours ?? 0;
					if (isOnlyPartialLeave)
					{
						absenceDetailOnEdit.LeaveStartTime = record.LeaveStartTime;
						absenceDetailOnEdit.LeaveEndTime = record.LeaveEndTime;
						// For partial-day records the same entry object is added to the list again
						// on each such record, carrying the latest record's times.
						ValidateResponeToGridView.Add(absenceDetailOnEdit);
					}
				}
				if (beginDate != default(DateOnly) && tempBeginDate != default(DateOnly))
				{
					absenceDetailOnEdit.LeaveDatesWithFormat = absenceDetailOnEdit.LeaveDatesWithFormat + beginDate.ToString("MM/dd") + " - " + tempBeginDate.ToString("MM/dd");
					absenceDetailOnEdit.AbsenceHours = hours;
					hours = 0;
					absenceDetailOnEdit.LeaveType = leaveType;
				}
				if (!isOnlyPartialLeave)
				{
					// The final range is added without a trailing comma, so TrimEnd mainly affects
					// strings that end with a separator.
					absenceDetailOnEdit.LeaveDatesWithFormat = absenceDetailOnEdit.LeaveDatesWithFormat.TrimEnd(',');
					ValidateResponeToGridView.Add(absenceDetailOnEdit);
				}

			}
			return ValidateResponeToGridView;
		}

		/// <summary>
		/// Fills the edit-only fields of the view model from the stored request. It locks the end
		/// date and cancel for closed or cancelled cases, and locks the end date for partial-day
		/// cases and for cases made only of days off.
		/// </summary>
		private static void GetViewModelFromDomainModel(BaseAbsenceViewModel model, AbsenceRequest request)
		{
			model.StatusDesc = request.AbsenceCaseStatuses.StatusDesc;
			model.PreviousEndDate = model.EndDate;
			if (model.StatusDesc == "Closed (Manual)" || model.StatusDesc == "Cancelled" || model.StatusDesc == "Cancel Requested" || model.StatusDesc == "Closed (Auto)" )
			{
				model.CanEditEndDate = false;
				model.CanCancel = false;
			}
			model.IsEdit = true;
			if (model.IsDaysoff != null && model.IsDaysoff == false)
			{
				// When IsDaysoff is explicitly false, the first detail's start and end times are
				// added to today's date so the time pickers show them. A null time gives a null
				// DateTime.
				model.partialdayStartTime = DateTime.Today + (request.AbsenceDetails.FirstOrDefault().LeaveStartTime);
				model.partialdayEndTime = DateTime.Today + (request.AbsenceDetails.FirstOrDefault().LeaveEndTime);
				model.ShowTimeConfirmation = true;
				model.CanEditEndDate = false;
			}
			model.AbsenceDayDetailsOnEdit = request.AbsenceDetails;
			bool isOnlyDaysOffLeaveType = false;
			// isOnlyDaysOffLeaveType is true only when there is at least one detail and every
			// detail is days off. An empty list leaves it false.
			foreach (AbsenceDetail absenceDetail in request.AbsenceDetails)
			{
				if (absenceDetail.ApplicationGroupId != (int)Constants.ApplicationGroups.DaysOff)
				{
					isOnlyDaysOffLeaveType = false;
					break;
				}
				isOnlyDaysOffLeaveType = true;
			}

			if (isOnlyDaysOffLeaveType)
			{
				model.CanEditEndDate = false;
			}

		}

		/// <summary>
		/// Availability check for the edit flow. It skips the API when errors already exist and
		/// passes AbsenceRequestId so the case's own days are not counted as overlaps. It returns
		/// whether ModelState is still valid, so it is true only when no error was added.
		/// </summary>
		public async Task<bool> ValidateLeaveAvailabilityAsync(HALRequestViewModel model)
		{
			if (ModelState.IsValid)
			{
				ValidationResponse response = await api.OverlapDateValidationAsync(employeeEIN, model.StartDate, model.EndDate, model.ApplicationGroupId, model.AbsenceRequestId);
				if (response != null)
				{
					if (response.StatusCode != (int)Constants.ValidationStatusCode.PermissionNotNeeded)
					{
						if (response.StatusCode == 100)
						{
							ModelState.AddModelError("", "This leave does not qualify for Health and Accident insurance because the absence you are requesting is less than 3 consecutive days of missed work.");
						}
						else if (response.StatusCode == 140)
						{
							ModelState.AddModelError("", "Sick Leave must be exhausted to be eligible for H&A insurance.");
							ModelState.AddModelError("", "This leave does not qualify for Health and Accident insurance because the absence you are requesting is less than 3 consecutive days of missed work.");
						}
						else if (response.StatusCode == 110)
						{
						model.IsWorkFlow = true;
						model.IsValidationSuccess = true;
					}
						else
						{
							ModelState.AddModelError("", response.StatusDescription);
						}
						// The collapsed rows are filled for every non-success code, so the form
						// can show the per-type dates next to the error.
						model.ValidationResponseOnCreate = CustomDataFormat(response.ValidateLeaveResponseTable.ToList());
					}
					else
					{
						model.IsWorkFlow = true;
						model.IsValidationSuccess = true;
						model.ValidationResponseOnCreate = CustomDataFormat(response.ValidateLeaveResponseTable.ToList());
						if (model.ValidationResponseOnCreate != null && model.ValidationResponseOnCreate.Count() > 0)
						{
							model.DocumentationDueDate = model.ValidationResponseOnCreate.First().DocumentationDueDate;
						}
					}
				}
				else
				{
					ModelState.AddModelError("API Error", "Overlapping validation API error");
				}
			}
			return ModelState.IsValid;
		}
    }
}

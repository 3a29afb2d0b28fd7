/*
 * Serves an employee's leave-request pages: dashboard and detail partials, leave and hours-worked
 * logs, case history, creating a new request, uploading and downloading case attachments, and
 * choosing a provider. Every action reads or writes through the injected ApiMethods service, and
 * the signed-in user's name is the employee key for logs and details. Creating a request takes
 * several steps: GET Create fills the reason, relation and employee data. The provider pop-up
 * (AddProvider, then ProviderDetails) fills the provider fields of the form. POST Create then
 * validates by reason and by dates before posting. Configuration supplies the AdminProxy switch,
 * the provider page size, the environment name and an employee URL.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mime;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Primitives;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Employee;
using CYRODOR.OHMS.Employee.Controllers;
using OHMS.Employee.Interface;
using CYRODOR.OHMS.Employee.Models;
using Newtonsoft.Json;
using OHMSEmployee.Models;

namespace OHMSEmployee.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user. Several actions read claims (ImpersonateWord,
    /// FullName, AdminUserName, Email) with FindFirst(...).Value, so a missing claim gives null and
    /// reading Value throws.
    /// </summary>
    [Authorize]
    public class FMLAController : BaseController
    {
        /// <summary>
        /// All reads and writes of leave, provider and attachment data go through this service.
        /// </summary>
        private readonly ApiMethods api;
        private readonly IHostEnvironment host;
        /// <summary>
        /// Read on each request for AdminProxy, ProviderDefaultPageSize, Environment and
        /// OhmsEmployeeUrl.
        /// </summary>
        private IConfiguration Configuration;
        public FMLAController(IConfiguration configuration, ApiMethods api, IHostEnvironment host)
        {
            Configuration = configuration;
            this.api = api;
            this.host = host;
        }
        public ActionResult Index()
        {
            var model = new DashboardListViewModel();
            return View(model);
        }
        /// <summary>
        /// Passes sort and page as an anonymous object; the view component of that name receives
        /// them by matching property names.
        /// </summary>
        public ActionResult EmpDashboard(string sort, int? page)
        {

            var model = new { sort, page };
            return ViewComponent("EmpDashboard", model);
        }
        /// <summary>
        /// ApplicantName comes from the caller's query, not from the API record, so the partial
        /// shows whatever name the link supplied.
        /// </summary>
        public async Task<ActionResult> EmployeeLeaveDetails(int id, string applicantName)
        {

            var leaveRequest = await api.GetLeaveDetailsAsync(id);
            leaveRequest.ApplicantName = applicantName;
            // Convert.ToString turns null into an empty string, and only trailing commas are
            // trimmed. So first "Ann" with a null last name gives "Ann," and then "Ann". Both null
            // give "," and then an empty string. A null first name with last "Lee" keeps the
            // leading comma: ",Lee".
            leaveRequest.DependentName = (Convert.ToString(leaveRequest.Dependent_FirstName) + "," + Convert.ToString(leaveRequest.Dependent_LastName)).TrimEnd(',');
            // Chooses the label for the impact date shown in the partial. For any reason not
            // listed, the employee's own birth date replaces Reason_ImpactDate, so that label and
            // value agree.
            switch (leaveRequest.ReasonId)
            {
                case (int)ReasonConstant.Birth:
                    leaveRequest.DisplayReasonImpactName = "Expected Due Date";
                    break;
                case (int)ReasonConstant.ManageChildCare:
                    leaveRequest.DisplayReasonImpactName = "Child Care Begin Date";
                    break;
                case (int)ReasonConstant.Family:
                    leaveRequest.DisplayReasonImpactName = "Family Member Date of Birth";
                    break;
                default:
                    {
                        leaveRequest.DisplayReasonImpactName = "Employee Date Of Birth";
                        leaveRequest.Reason_ImpactDate = leaveRequest.BirthDate;
                    }
                    break;
            }
            return PartialView("_EmployeeLeaveDetails", leaveRequest);
        }
        /// <summary>
        /// The same partial renders this view and EmployeeFMCLog; the two differ only in LeaveLimit
        /// and the FMC title prefix.
        /// </summary>
        public async Task<ActionResult> Employeeatlog()
        {
            var atlog = await api.GetEmployeeLeaveLogAsync(User.Identity?.Name);
            var model = new Employeeatlog() { Balance = atlog.Balance, Sum = atlog.Sum, atlog = atlog.employeeatlog };
            var date = DateTime.Now;
            var yearAgo = date.AddYears(-1);
            // Range text from one year ago to today, using the server culture's short date format.
            model.date = yearAgo.ToShortDateString() + "-" + date.ToShortDateString();
            // Fixed limit handed to the shared partial; EmployeeFMCLog passes 1040 instead.
            model.LeaveLimit = 480m;
            return PartialView("_Employeeatlog", model);
        }
        public async Task<ActionResult> EmployeeFMCLog()
        {
            var atlog = await api.GetEmployeeFMCLeaveLogAsync(User.Identity?.Name);
            var model = new Employeeatlog() { Balance = atlog.Balance, Sum = atlog.Sum, atlog = atlog.employeeatlog };
            var date = DateTime.Now;
            var yearAgo = date.AddYears(-1);
            model.date = yearAgo.ToShortDateString() + "-" + date.ToShortDateString();
            model.LeaveLimit = 1040m;
            ViewBag.TitlePrefix = "FMC";
            return PartialView("_Employeeatlog", model);
        }

        /// <summary>
        /// Uses the same view model type as the leave logs but fills only hrslog, date and Sum;
        /// Balance and LeaveLimit keep their defaults.
        /// </summary>
        public async Task<ActionResult> EmployeeHoursWorked()
        {
            var atlog = await api.GetEmployeeHoursWorkedAsync(User.Identity?.Name);
            var date = DateTime.Now;
            var yearAgo = date.AddYears(-1);
            var model = new Employeeatlog() { hrslog = atlog.employeehistgrs, date = yearAgo.ToShortDateString() + "-" + date.ToShortDateString(), Sum = atlog.Sum };
            return PartialView("_EmployeeHoursWorked", model);
        }
        public async Task<ActionResult> EmployeeLeaveCaseHistoryAsync(int id)
        {
            var caseHistory = await api.GetLeaveCaseHistoryAsync(id);
            var model = new CaseHistoryViewModel() { LeaveId = id };
            // A null result becomes an empty list, so the partial always receives a list.
            if (caseHistory == null)
            {
                caseHistory = new List<CaseHistory>();
            }
            // The cast needs the API result to be a List<CaseHistory> at run time; any other
            // sequence type throws InvalidCastException.
            model.CaseHistory = (List<CaseHistory>)caseHistory;
            return PartialView("_EmployeeLeaveCaseHistory", model);
        }
        public ActionResult IndexCreate()
        {
            var model = new EmployeeViewModel();
            return View(model);
        }

        public async Task<ActionResult> Create()
        {
            LeaveRequestViewModel Lr = new LeaveRequestViewModel
            {
                LReasonLst = (await api.GetLeaveReasonsAsync()).ToList(),
                RelationLst = (await api.GetRelationsAsync()).ToList(),
                Ed = await api.GetEmployeeDetailsAsync(User.Identity?.Name)
            };
            // Lower-casing first lets ToTitleCase reformat all-caps names too: "ANN LEE" becomes
            // "Ann Lee". The en-US culture keeps the casing rules the same whatever the server
            // culture is.
            Lr.Signature = new CultureInfo("en-US", false).TextInfo.ToTitleCase((Lr.Ed.FirstName + " " + Lr.Ed.LastName).ToLower());
            return View(Lr);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Create(LeaveRequestViewModel vm)
        {
            string firstname = null;
            string lastname = null;
            DateTime? reasonimpactdate = null;
            // These two keys are dropped from validation, so their bound values never block
            // ModelState.IsValid.
            ModelState.Remove("Lr.EIN");
            ModelState.Remove("Lr.Illness");
            // ReasonId 0 means no reason was picked. Only that error is added, and every other
            // check is skipped until a reason is chosen.
            if (vm.Lr?.ReasonId == 0)
            {
                ModelState.AddModelError("vm.Lr.ReasonId", "Please select Reason");
            }
            else
            {
                // A provider is required unless the reason is ManageChildCare or
                // TransportationArrange. Any one of the list id, new details or detail list
                // satisfies the rule.
                if (vm.ProviderLst == null && vm.ProviderDetails == null && vm.ProviderDetailsLst == null
                    && vm.Lr.ReasonId != (int)ReasonConstant.ManageChildCare && vm.Lr.ReasonId != (int)ReasonConstant.TransportationArrange)
                {
                    ModelState.AddModelError("vm.Lr.ProviderId", "Please select Provider from the list or Add new Provider");
                }
                if (!vm.Authorization)
                {
                    ModelState.AddModelError("vm.Authorization", "Please check the Authorization checkbox - 'I hereby authorize ...'");
                }
                // Each reason block removes validation entries for inputs that belong to other
                // reasons, so required-field errors on hidden inputs do not fail the form. It also
                // chooses which date and dependent names are stored. Birth stores ChildBirthDt.
                if (vm.Lr.ReasonId == (int)ReasonConstant.Birth)
                {
                    ModelState.Remove("Reason_ImpactDate");
                    ModelState.Remove("ChildCareDt");
                    ModelState.Remove("MFamilyDependentFirst_Name");
                    ModelState.Remove("MFamilyDependentLast_Name");
                    ModelState.Remove("MCareDependentFirst_Name");
                    ModelState.Remove("MCareDependentLast_Name");
                    ModelState.Remove("DependentFirst_Name");
                    ModelState.Remove("DependentLast_Name");
                    ModelState.Remove("Relationship");
                    reasonimpactdate = vm.ChildBirthDt;
                }
                // ManageChildCare stores ChildCareDt as the impact date and no dependent names.
                if (vm.Lr.ReasonId == (int)ReasonConstant.ManageChildCare)
                {
                    ModelState.Remove("Reason_ImpactDate");
                    ModelState.Remove("ChildBirthDt");
                    ModelState.Remove("MFamilyDependentFirst_Name");
                    ModelState.Remove("MFamilyDependentLast_Name");
                    ModelState.Remove("MCareDependentFirst_Name");
                    ModelState.Remove("MCareDependentLast_Name");
                    ModelState.Remove("DependentFirst_Name");
                    ModelState.Remove("DependentLast_Name");
                    ModelState.Remove("Relationship");
                    reasonimpactdate = vm.ChildCareDt;
                }
                // Adoption clears every reason-specific entry, so it stores no impact date and no
                // dependent names.
                if (vm.Lr.ReasonId == (int)ReasonConstant.Adoption)
                {
                    ModelState.Remove("Reason_ImpactDate");
                    ModelState.Remove("ChildBirthDt");
                    ModelState.Remove("ChildCareDt");
                    ModelState.Remove("MFamilyDependentFirst_Name");
                    ModelState.Remove("MFamilyDependentLast_Name");
                    ModelState.Remove("MCareDependentFirst_Name");
                    ModelState.Remove("MCareDependentLast_Name");
                    ModelState.Remove("Relationship");
                    ModelState.Remove("DependentFirst_Name");
                    ModelState.Remove("DependentLast_Name");
                }
                // Family keeps Relationship and Reason_ImpactDate under validation and stores the
                // DependentFirst/Last names with that date.
                if (vm.Lr.ReasonId == (int)ReasonConstant.Family)
                {
                    ModelState.Remove("ChildBirthDt");
                    ModelState.Remove("ChildCareDt");
                    ModelState.Remove("MFamilyDependentFirst_Name");
                    ModelState.Remove("MFamilyDependentLast_Name");
                    ModelState.Remove("MCareDependentFirst_Name");
                    ModelState.Remove("MCareDependentLast_Name");
                    firstname = vm.DependentFirst_Name;
                    lastname = vm.DependentLast_Name;
                    reasonimpactdate = vm.Reason_ImpactDate;
                    // The dependent's birth date may be today but not later; only the date parts
                    // are compared.
                    if (vm.Reason_ImpactDate != null)
                    {
                        if (DateTime.TryParse(vm.Reason_ImpactDate.Value.ToString(), out DateTime test))
                        {
                            if (test.Date > DateTime.Now.Date)
                            { ModelState.AddModelError("vm.Reason_ImpactDate", "Dependent DOB cannot be a future date"); }
                        }
                    }
                }
                // With no leave type chosen, errors on the eligibility dates are dropped.
                if (vm.LeaveRequestTypeId == null)
                {
                    ModelState.Remove("Eligibility_EndDate");
                    ModelState.Remove("Eligibility_StartDate");
                }
                // Care stores the MFamily dependent names and no impact date.
                if (vm.Lr.ReasonId == (int)ReasonConstant.Care)
                {
                    ModelState.Remove("Reason_ImpactDate");
                    ModelState.Remove("ChildCareDt");
                    ModelState.Remove("ChildBirthDt");
                    ModelState.Remove("MCareDependentFirst_Name");
                    ModelState.Remove("MCareDependentLast_Name");
                    ModelState.Remove("DependentFirst_Name");
                    ModelState.Remove("DependentLast_Name");
                    firstname = vm.MFamilyDependentFirst_Name;
                    lastname = vm.MFamilyDependentLast_Name;
                }
                // Military stores the MCare dependent names and no impact date.
                if (vm.Lr.ReasonId == (int)ReasonConstant.Military)
                {
                    ModelState.Remove("Reason_ImpactDate");
                    ModelState.Remove("ChildCareDt");
                    ModelState.Remove("ChildBirthDt");
                    ModelState.Remove("DependentFirst_Name");
                    ModelState.Remove("DependentLast_Name");
                    ModelState.Remove("MFamilyDependentFirst_Name");
                    ModelState.Remove("MFamilyDependentLast_Name");
                    firstname = vm.MCareDependentFirst_Name;
                    lastname = vm.MCareDependentLast_Name;
                }
                // The date-range rules apply only when the AdminProxy setting is absent; when it
                // is set, any eligibility and reduced-work dates pass.
                if (Configuration["AdminProxy"] == null)
                {
                    if (vm.Eligibility_StartDate != null)
                    {
                        // The start date must fall between today and today plus two calendar
                        // months, inclusive, by date part.
                        if (DateTime.TryParse(vm.Eligibility_StartDate.Value.ToString(), out DateTime test))
                        {
                            if (test.Date < DateTime.Now.Date)
                            { ModelState.AddModelError("vm.Eligibility_StartDate", "FMLA Start Date cannot be a past date"); }
                            if (test.Date > DateTime.Now.Date.AddMonths(2))
                            { ModelState.AddModelError("vm.Eligibility_StartDate", "FMLA Start Date cannot be after 2 months from current date. " +
                                "Please correct the Requested Start Date."); }
                        }
                        // The end-date checks sit inside the start-date block, so an end date is
                        // checked only when a start date exists. It must be on or after the start
                        // and no more than one year after it.
                        if (vm.Eligibility_EndDate != null)
                        {
                            if (DateTime.TryParse(vm.Eligibility_EndDate.Value.ToString(), out DateTime test2))
                            {
                                if (test2 < test)
                                { ModelState.AddModelError("vm.Eligibility_EndDate", "FMLA End Date must be on/after FMLA Start Date"); }
                                if (test2 > test.AddYears(1))
                                { ModelState.AddModelError("vm.Eligibility_EndDate", "FMLA duration cannot exceed 12 months. Please adjust the Eligibility Start Date and End Date"); }
                            }
                            // The reduced-work dates are checked only when both eligibility dates
                            // are present, and each must fall inside that range. If TryParse
                            // fails, the out variable holds DateTime.MinValue.
                            if (vm.Lr.ReducedWorkEstimateFromDate != null)
                            {
                                if (DateTime.TryParse(vm.Lr.ReducedWorkEstimateFromDate.Value.ToString(), out DateTime test3))
                                {
                                    if (test3.Date < test || test3.Date > test2)
                                    { ModelState.AddModelError("vm.Lr.ReducedWorkEstimateFromDate", "Please select Reduced Work Schedule Start date within the requested FMLA duration"); }
                                }
                                if (vm.Lr.ReducedWorkEstimateToDate != null)
                                {
                                    if (DateTime.TryParse(vm.Lr.ReducedWorkEstimateToDate.Value.ToString(), out DateTime test4))
                                    {
                                        // The reduced-work end must not come before the
                                        // reduced-work start, and it must also fall inside the
                                        // eligibility range.
                                        if (test4.Date < test3.Date)
                                        { ModelState.AddModelError("vm.Lr.ReducedWorkEstimateToDate", "Reduced Work Schedule End Date must be on/after Reduced Work Schedule Start Date"); }
                                        if (test4.Date < test || test4.Date > test2)
                                        { ModelState.AddModelError("vm.Lr.ReducedWorkEstimateToDate", "Please select Reduced Work Schedule End date within the requested FMLA duration"); }
                                    }
                                }
                            }
                        }
                    }

                }

                // The signature date must equal the server's current date. A value that cannot be
                // parsed gets its own error instead.
                if (vm.DateSigned != null)
                {
                    if (DateTime.TryParse(vm.DateSigned.ToString(), out DateTime Signaturedt))
                    {
                        if (Signaturedt.Date != DateTime.Now.Date)
                        { ModelState.AddModelError("vm.DateSigned", "Date Signed must be Todays Date"); }
                    }
                    else { ModelState.AddModelError("vm.DateSigned", "Invalid Signed Date"); }
                }
                if (ModelState.IsValid)
                {
                    // Built only after all checks pass. Relationship defaults to 1 when it was not
                    // posted, and a null department number becomes 0.
                    var fml = new LeaveRequest()
                    {
                        ReasonId = vm.Lr.ReasonId,
                        RelationId = vm.Relationship != null ? vm.Relationship : 1,
                        Reason_ImpactDate = reasonimpactdate,
                        Dependent_FirstName = firstname,
                        Dependent_LastName = lastname,
                        LeaveRequestTypeId = int.Parse(vm.LeaveRequestTypeId),
                        Eligibility_EndDate = vm.Eligibility_EndDate,
                        Eligibility_StartDate = vm.Eligibility_StartDate,
                        OHMS_DeptId = vm.Ed.DeptNo ?? 0,
                        IsCareBasicMedical = vm.Lr.IsCareBasicMedical,
                        IsCareTransportation = vm.Lr.IsCareTransportation,
                        IsCarePhysical = vm.Lr.IsCarePhysical,
                        IsCarePsychological = vm.Lr.IsCarePsychological,
                        IsCareOther = vm.Lr.IsCareOther,
                        CareOtherDescription = vm.Lr.CareOtherDescription,
                        LeaveEstimateForCare = vm.Lr.LeaveEstimateForCare,
                        ReducedWorkEstimateFromDate = vm.Lr.ReducedWorkEstimateFromDate,
                        ReducedWorkEstimateToDate = vm.Lr.ReducedWorkEstimateToDate,
                        ReducedWorkEstimateHours = vm.Lr.ReducedWorkEstimateHours,
                        ReducedWorkEstimateWeek = vm.Lr.ReducedWorkEstimateWeek
                    };

                    // An existing provider id and new provider details are copied on their own, so
                    // a request may carry both.
                    if (vm.ProviderLst != null)
                    {
                        fml.ProviderId = vm.ProviderLst;
                    }
                    if (vm.ProviderDetails != null)
                    {
                        fml.ProviderDetails = vm.ProviderDetails;
                    }
                    fml.EIN = User.Identity?.Name;
                    // Records the client's remote address taken from the connection.
                    fml.IPAddress = Request.HttpContext.Connection.RemoteIpAddress.ToString();

                    // An empty ImpersonateWord claim means employees are acting for themselves.
                    // Any other value makes AdminUserName the creator, and an admin gets a
                    // configured link in the email instead of the dashboard URL.
                    string isAdmin = User.FindFirst("ImpersonateWord").Value.Trim();

                    fml.CreatedBy = string.IsNullOrEmpty(isAdmin) ? User.FindFirst("FullName").Value.Trim() : User.FindFirst("AdminUserName").Value.Trim();
                    fml.ModifiedBy = fml.CreatedBy;
                    var response = await api.PostLeaveRequestAsync(fml);

                    // The note goes in TempData so that it survives the redirect to Index.
                    if (response.IsSuccessStatusCode)
                    {
                        TempData["CreateFMLMsg"] = GetDisplayNote(vm);
                        // A failure while sending the email is swallowed, so the redirect happens
                        // even when the notification fails.
                        try
                        {
                            // Url.Action with Request.Scheme yields an absolute link for the
                            // employee's dashboard.
                            string action = string.IsNullOrEmpty(isAdmin) ? Url.Action("Index", "EmpDashboard", null, Request.Scheme) : Configuration["OhmsEmployeeUrl"];
                            string emailId = User.FindFirst("Email").Value;
                            string fullName = User.FindFirst("FullName").Value;
                            bool EmailSentEmp = await api.SendFMLAEmailAsync(fml.CreatedBy, action, emailId, fullName);
                            // Outside Production, the page also reports whether the email was
                            // sent.
                            if (Configuration["Environment"] != "Production")
                            {
                                TempData["Email"] = EmailSentEmp ? "Email sent to employee." : "Email not available";
                            }
                        }
                        catch (Exception) { }
                        return RedirectToAction("Index", "FMLA");
                    }
                    else
                    {
                        // Only 409 Conflict gets a message. Other failed statuses redisplay the
                        // form with no added error.
                        if (response.StatusCode == System.Net.HttpStatusCode.Conflict)
                        {
                            ModelState.AddModelError(string.Empty, "You already have an FMLA case with similar details in the OHMS system, so a duplicate case is not permitted. Please check with HR to have any of the details updated on the existing case.");
                        }
                    }
                }
            }
            // The dropdown lists are not posted back, so they are fetched again before the form is
            // redisplayed on any failure path.
            vm.LReasonLst = (await api.GetLeaveReasonsAsync()).ToList();
            vm.RelationLst = (await api.GetRelationsAsync()).ToList();
            return View(vm);
        }
        /// <summary>
        /// ProviderLst is tested first, so when both provider fields are set, the existing-provider
        /// note wins. The text is HTML for the view to render.
        /// </summary>
        private string GetDisplayNote(LeaveRequestViewModel vm)
        {
            if (vm.ProviderLst != null)
            {
                return "<h5>Your case has been successfully submitted.</h5><hr />\r\n                    Please note that we need to receive medical documentation from your provider \r\n                    within 15 days after it is requested. If the required documentation is not received, this case will be closed, \r\n                    and you will need to open a new case.";
            }
            if (vm.ProviderDetails != null)
            {
                return "<h5>Your case has been successfully submitted.</h5><hr />\r\n                    Please note that the provider you selected needs to register with OHMS and \r\n                    respond to our request for medical documentation. If the provider does not register with OHMS \r\n                    within 30 days after case submission and/or provide documentation within 15 days after the request, \r\n                    this case will be closed, and you will need to open a new case.";
            }
            return "<h5>Your case has been successfully submitted.</h5>";
        }
        /// <summary>
        /// Builds the filter dropdown in ViewBag; the "0" entry is the placeholder.
        /// </summary>
        private void AddFilterType()
        {
            var filtertypes = new List<DropDownModel>
            {
                new DropDownModel { Text="-- Filter By -- ",Value="0"},
                new DropDownModel{ Text = "First Name", Value = "1" },
                new DropDownModel { Text = "Last Name", Value = "2" },
                new DropDownModel { Text = "Facility Name", Value = "3" },
                new DropDownModel { Text = "State", Value = "4" },
            };
            ViewBag.FilterTypes = filtertypes;
        }

        public ActionResult EditFMLA(int leaveId, string status)
        {
            var model = new EditLeaveRequestViewModel();
            model.LeaveId = leaveId;
            var closedstatusitems = new List<string>();
            closedstatusitems.AddRange(new[] { "Closed", "Closed EndDate", "Cancelled", "Closed HCP", "Duplicate", "Denied" });

            // Any of these six statuses is shown as "Closed"; other statuses leave model.Status at
            // its default.
            if (closedstatusitems.Contains(status))
            {
                model.Status = "Closed";
            }
            model.AttachViewModel.FMLCaseAttachment = api.GetFMLAttachments(leaveId);
            return View("EditFMLA", model);
        }
        /// <summary>
        /// Serves an attachment only when the leave request it belongs to has an EIN equal to
        /// employeeEIN; otherwise it returns 404. The API calls here block on .Result.
        /// </summary>
        public ActionResult ViewFMLACaseAttachment(int id, int leaveId)
        {
            var responseMessage = api.GetFMLAttachment(id);
            if (responseMessage.IsSuccessStatusCode)
            {
                string responseData = responseMessage.Content.ReadAsStringAsync().Result;
                var attachment = JsonConvert.DeserializeObject<CaseAttachment>(responseData);
                if (api.GetLeaveDetailsAsync(attachment.LeaveID).Result?.EIN != employeeEIN)
                {
                    return NotFound();
                }
                var filename = attachment.FileName;
                // The MIME type is derived from the file name's extension.
                string fileType = MimeTypes.GetMimeType(filename);
                ContentDisposition cd = new ContentDisposition
                {
                    FileName = filename,
                    Inline = false  // false = prompt the user for downloading;  true = browser to try to show the file inline
                };
                // Inline = false makes the header an attachment disposition, so the browser
                // downloads the file.
                Response.Headers.Add("Content-Disposition", cd.ToString());
                return File(attachment.FileData, fileType);
            }
            else
            {
                // A failed fetch returns to the edit page with the message in TempData.
                TempData["EditFMLMessage"] = "There is an error in the download process. Please try again.";
            }
            return RedirectToAction("EditFMLA", new { leaveId });
        }
        [HttpPost]
        public async Task<ActionResult> EditFMLA(EditLeaveRequestViewModel model)
        {
            // At least one file is required. ValidateAttachments runs on AttachViewModel before
            // ModelState is tested.
            if (model.FileAttachments == null)
            {
                ModelState.AddModelError("FileName", "Please choose file to upload.");
            }
            else
            {
                model.AttachViewModel.FileAttachments = model.FileAttachments;
                ValidateAttachments(model.AttachViewModel);
            }
            if (ModelState.IsValid)
            {
                HttpResponseMessage response = null;
                // One CaseAttachment object is reused; each pass overwrites its fields before
                // serializing, so each POST carries exactly one file.
                var caseattachment = new CaseAttachment();
                foreach (var item in model.FileAttachments)
                {
                    caseattachment.LeaveID = model.LeaveId;
                    caseattachment.FileName = Path.GetFileName(item.FileName);
                    var stream = item.OpenReadStream();
                    BinaryReader reader = new BinaryReader(stream);
                    // Reads the whole upload into memory; the length is cast to int.
                    byte[] fileBytes = reader.ReadBytes((int)stream.Length);
                    caseattachment.FileData = fileBytes;
                    caseattachment.CreatedBy = User.FindFirst("FullName").Value ?? User.Identity.Name;
                    var json = JsonConvert.SerializeObject(caseattachment);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    response = api.AddFMLAttachment(content);
                    // Stops at the first failed upload. Later files are not sent, and files
                    // already sent stay stored.
                    if (!response.IsSuccessStatusCode)
                    {
                        break;
                    }
                }
                // Only the last response decides the message, and any non-success status shows the
                // same size-limit text.
                if (response.IsSuccessStatusCode)
                {
                    TempData["EditFMLMessage"] = "Files Uploaded Successfully.";
                }
                else
                {
                    TempData["EditFMLMessage"] = "File Upload Error: 2mb file size limit exceeded.";
                }
            }
            // The attachment list is reloaded so the view shows the files just added.
            model.AttachViewModel.FMLCaseAttachment = api.GetFMLAttachments(model.LeaveId);
            return View("EditFMLA", model);
        }

        public ActionResult ProviderList(string sort, string search, int? page)
        {
            var model = new { sort, search, page };
            return ViewComponent("ProviderList", model);
        }

        public ActionResult AddProvider()
        {
            var model = new AddProviderViewModel();
            return PartialView("_AddProvider", model);
        }

        public async Task<AddProviderViewModel> GetProvidersAsync(string sort, string search, int? page)
        {
            // Page defaults to 1 and size to 10. A configured ProviderDefaultPageSize overrides
            // the size through Convert.ToInt16, so the value must be an integer that fits in a
            // short.
            int pg = page ?? 1;
            int pageSize = 10;
            sort = string.IsNullOrEmpty(sort) ? "" : sort;
            search = string.IsNullOrEmpty(search) ? "" : search;
            // With no search term, sort is also cleared: sort "name" with search "" is sent as ""
            // and "".
            if (search == "")
            {
                sort = "";
            }
            pageSize = Configuration["ProviderDefaultPageSize"] == null ? pageSize : Convert.ToInt16(Configuration["ProviderDefaultPageSize"]);
            return await api.GetPagedProvidersAsync(sort, search, pg, pageSize);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> AddProvider(AddProviderViewModel form)
        {
            string url = string.Empty;
            // A non-null hidden string means a provider was picked from the list. Null means the
            // manual-entry form was submitted.
            string streamedString = form.hdnStrings;
            if (streamedString != null)
            {
                url = Url.Action("ProviderDetails", "FMLA", new { PopUpLst = streamedString });
            }
            if (streamedString == null)
            {
                form.addprovider = "true";
                // Invalid manual entry redisplays the partial with the first page of unsorted,
                // unfiltered providers, so the list next to the errors stays filled.
                if (ModelState.IsValid)
                {
                    // The entered provider fields become route values of the ProviderDetails URL.
                    url = Url.Action("ProviderDetails", "FMLA", form.ProviderDetails);
                }
                else
                {
                    var viewmodel = await this.GetProvidersAsync(null, null, null);
                    form.ProviderSearch.ProviderList = viewmodel.ProviderSearch.ProviderList;
                    form.ProviderSearch.PagingInfo = viewmodel.ProviderSearch.PagingInfo;
                    return PartialView("_AddProvider", form);
                }
            }
            if (form.addprovider == "false" && streamedString == null)
            {
                form.providers = "false";
                return PartialView("_AddProvider", form);
            }

            // Returns the ProviderDetails URL as JSON, for the client to load the next partial.
            return Json(new { test = true, data = url });
        }

        public async Task<ActionResult> ProviderDetails(string PopUpLst, ProviderDetailsDTO providerdetails, List<Provider> providers)
        {
            var providerlist = new List<Provider>();
            LeaveRequestViewModel model = new LeaveRequestViewModel();
            // PopUpLst holds the chosen provider id. Each result is copied field by field into a
            // new Provider for the detail list.
            if (PopUpLst != null)
            {
                var list = await api.GetProviderFromIdAsync(PopUpLst);
                foreach (var item in list)
                {
                    var provider = new Provider
                    {
                        ProviderId = item.ProviderId,
                        FirstName = item.FirstName,
                        LastName = item.LastName,
                        PracticeName = item.PracticeName,
                        City = item.City,
                        State = item.State,
                        Zip = item.Zip,
                        Specialty = item.Specialty,
                        Address1 = item.Address1,
                        EMail = item.EMail,
                        LicenseNo = item.LicenseNo,
                        PhoneNo = item.PhoneNo
                    };
                    providerlist.Add(provider);
                }
                // Convert.ToInt32 requires PopUpLst to be a single integer string; anything else
                // throws FormatException.
                model.ProviderLst = Convert.ToInt32(PopUpLst);
                model.ProviderDetailsLst = providerlist;
            }
            if (providerdetails != null)
            {
                model.ProviderDetails = providerdetails;
            }
            // A non-empty bound providers list replaces the detail list built above. A null list
            // resets ProviderLst to null, which undoes the id set from PopUpLst, while an empty
            // list keeps it.
            if (providers != null)
            {
                if (providers.Count != 0)
                {
                    model.ProviderDetailsLst = providers;
                }
            }
            else
            {
                model.ProviderLst = null;
            }
            return PartialView("_ProviderDetails", model);
        }

    }
}

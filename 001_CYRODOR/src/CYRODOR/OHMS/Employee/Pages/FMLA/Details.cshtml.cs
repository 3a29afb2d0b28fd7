/*
 * Razor page model for the details of one employee FMLA leave request, limited to the Employee
 * role. The default GET handler loads the request by id into the bound LeaveRequest property. Two
 * named handlers serve the case-note history and the list of FMLA leave reasons. Failures are
 * logged and returned as a 500 status.
 */
using CYRODOR.OHMS.Business.ViewModels;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Utilities.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace CYRODOR.OHMS.Employee.Pages.FMLA
{
    [Authorize(Roles = "Employee")]
    public class DetailsModel : PageModel
    {
        private readonly ICaseNoteViewModel caseNoteModel = null;
        private readonly IFMLAViewModel fmlaModel = null;
        private readonly IReferenceViewModel referenceModel = null;

        public DetailsModel(ICaseNoteViewModel model, IFMLAViewModel fmlaModel, IReferenceViewModel referenceViewModel)
        {
            caseNoteModel = model;
            this.fmlaModel = fmlaModel;
            referenceModel = referenceViewModel;
        }

        /// <summary>
        /// SupportsGet lets LeaveRequest bind from request values on GET as well. OnGetCaseNoteView
        /// depends on this to read LeaveRequest.Id.
        /// </summary>
        [BindProperty(SupportsGet = true)]
        public LeaveRequestDTO LeaveRequest { get; set; }
        [BindProperty]
        public EmployeeLeaveCaseNoteDTO EmployeeLeaveCaseNote { get; set; }

        public async Task<IActionResult> OnGet(int? id)
        {
            try
            {
                new Logger().LogInformation(typeof(DetailsModel).Name, "OnGET", $"Id :{id}");
                // A request without an id gets 404 rather than an empty page.
                if (id != null)
                {
                    LeaveRequest = await fmlaModel.GetEmployeeLeaveDetailsAsync(id.Value);
                    return Page();
                }
                return NotFound();
            }
            catch (Exception e)
            {
                new Logger().LogError(typeof(DetailsModel).Name, "OnGET", e.Message);
                return StatusCode(500);
            }           
        }
        public async Task<IActionResult> OnGetCaseNoteView()
        {
            try
            {
                // The leave id is taken from the bound LeaveRequest, not from a handler parameter.
                // Any exception on the way lands in the catch and yields 500.
                var result = await  caseNoteModel.FilterEmployeeLeaveCaseNotesAsync(new EmployeeLeaveCaseNoteCriteriaDTO { LeaveId =Convert.ToInt32(LeaveRequest.Id) });
                return null;
            }
            catch (Exception e)
            {
                new Logger().LogError(typeof(DetailsModel).Name, "OnGET (History)", e.Message);
                return StatusCode(500);
            }
        }

        public async Task<IActionResult> OnGetFetchReasons()
        {
            // The "fmlatype" reference list supplies the reason options, which are returned as
            // JSON under a "data" key.
            var reason =await referenceModel.GetReflistAsync(new ReferenceListCriteriaDTO  { TypeName = "fmlatype" });
            return new JsonResult(new  { data =reason });
        }
    }
}

/*
 * Page model where an employee files an FMLA leave request or opens an existing one. GET builds a
 * LeaveRequestDTO filled from the signed-in user's profile. When an id is given, it loads that
 * request and lays the applicant and relation fields over it. The PostRequest handler attaches the
 * posted case note and saves the request through the FMLA view model. It then emails the
 * application-state default address a link to the agency details page and redirects to the list.
 */
using System.Threading.Tasks;
using CYRODOR.OHMS.Business.ViewModels;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Utilities.Shared.Constants;
using CYRODOR.OHMS.Utilities.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace CYRODOR.OHMS.Employee.Pages.FMLA
{
    [Authorize(Roles = "Employee")]
    public class NewModel : PageModel
    {
        private readonly ICaseNoteViewModel caseNoteViewModel = null;
        private readonly IFMLAViewModel fmlaModel = null;

        public NewModel(IFMLAViewModel fmlaModel, ICaseNoteViewModel caseNoteViewModel)
        {
            this.caseNoteViewModel = caseNoteViewModel;
            this.fmlaModel = fmlaModel;
        }

        [BindProperty]
        public LeaveRequestDTO LeaveRequest { get; set; }

        [BindProperty]
        public EmployeeLeaveCaseNoteDTO EmployeeLeaveCaseNote { get; set; }

        public async Task<IActionResult> OnGetAsync(int? id)
        {
            try
            {
                new Logger().LogInformation(typeof(NewModel).Name, $"{nameof(OnGetAsync)}", $"with request id: {id}");
                // SetFixedValues writes into this instance, so it must be created first. When an
                // id is given, the loaded request replaces it, and only the three profile fields
                // set there again survive.
                LeaveRequest = new LeaveRequestDTO();
                SetFixedValues();

                if(id != null)
                {
                    LeaveRequest = await fmlaModel.GetEmployeeLeaveDetailsAsync((int)id);
                    LeaveRequest.ApplicantName = new UserProfileManager().GetUserDetails().FullName;
                    LeaveRequest.RelationId = new UserProfileManager().GetUserDetails().RelationTypeId;
                    LeaveRequest.RelationName = new UserProfileManager().GetUserDetails().RelationType;
                    return Page();
                }

                return Page();
            }
            catch (Exception e)
            {
                new Logger().LogError(typeof(NewModel).Name, $"{nameof(OnGetAsync)}", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Fills the fields that come from the profile and marks the status as pending. Relation
        /// type id 1 leaves the dependent fields alone. Any other id, for example 2, sets
        /// IsDependent and copies the user's name and relation type into the dependent fields.
        /// </summary>
        public void SetFixedValues()
        {
            LeaveRequest.RelationId = new UserProfileManager().GetUserDetails().RelationTypeId;
            LeaveRequest.DependentId = new UserProfileManager().GetUserDetails().RelationTypeId;
            LeaveRequest.ApplicantName = new UserProfileManager().GetUserDetails().FullName;
            LeaveRequest.ApplicationStatusId = ApplicationStatuses.PENDING.ToEnum<StatusEnum>();
            if (new UserProfileManager().GetUserDetails().RelationTypeId != 1)
            {
                LeaveRequest.IsDependent = true;
                LeaveRequest.DependentName = new UserProfileManager().GetUserDetails().FullName;
                LeaveRequest.RelationName = new UserProfileManager().GetUserDetails().RelationType;
            }

        }

        public async Task<IActionResult> OnPostPostRequest()
        {
            // EmployeeSSN comes from the profile's case number, not from the posted form.
            LeaveRequest.EmployeeSSN = new UserProfileManager(HttpContext).GetUserDetails().CaseNo;

            // The single note travels inside LeaveRequest.CaseNotes, so it is saved in the same
            // call as the request.
            EmployeeLeaveCaseNote.LeaveId = LeaveRequest.Id;
            EmployeeLeaveCaseNote.CreatedBy = new UserProfileManager().GetUserDetails().LoginName;
            LeaveRequest.CaseNotes = new List<EmployeeLeaveCaseNoteDTO> { EmployeeLeaveCaseNote }; 
            // The returned DTO replaces the posted one. The email below therefore uses the saved
            // request's Id and ReasonName.
            LeaveRequest = await fmlaModel.PostLeaveRequestAsync(LeaveRequest);

            string FullName = new UserProfileManager().GetUserDetails().FullName;
            string emailBody = $"{FullName} has requested {LeaveRequest.ReasonName} leave.  <br/><br/> Click <a href='" + $"{UrlConstant.AGENCYURL}FMLA/Details/{LeaveRequest.Id}" + "'>link</a> to see details.";

            EmailDefaultDTO emailDefaults = await new UserEmailDefaultViewModel().FindEmailDefaultAsync(null, EmailTypes.APPLICATION_STATE.ToString());
            
            await CommunicationFunctions.SendEmailAsync(emailBody, $"{LeaveRequest.ReasonName} Leave Request", emailDefaults.EmailFrom, emailDefaults.NotificationEmailTo, null, null, 0);

            new Logger().LogInformation(typeof(NewModel).Name, $"{nameof(OnPostPostRequest)}", $"new request id: {LeaveRequest.Id}");
            return RedirectToPage("Index");
        }
    }    
}

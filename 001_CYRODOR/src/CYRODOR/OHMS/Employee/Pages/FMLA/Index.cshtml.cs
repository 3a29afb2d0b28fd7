/*
 * Page model for the employee's FMLA request list. The page itself loads nothing. The list comes
 * from the LeaveList handler, which asks the FMLA view model for one page of pending, non-deleted
 * requests for the signed-in user's case number and returns it as JSON.
 */
using System.Threading.Tasks;
using AutoMapper;
using CYRODOR.OHMS.Business.ViewModels;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Utilities.Shared.Constants;
using CYRODOR.OHMS.Utilities.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace CYRODOR.OHMS.Employee.Pages.FMLA
{
    [Authorize(Roles = "Employee")]
    public class IndexModel : PageModel
    {
        private readonly IFMLAViewModel fmlaModel = null;
        private readonly IMapper mapper = null;
        private readonly IHttpContextAccessor contextAccessor = null;

        public IndexModel(IFMLAViewModel fmlaViewModel, IMapper mapper, IHttpContextAccessor contextAccessor)
        {
            this.fmlaModel = fmlaViewModel;
            this.mapper = mapper;
            this.contextAccessor = contextAccessor;
        }

        public void OnGetAsync()
        {

        }

        public async Task<IActionResult> OnGetLeaveList(string name, string ssn, string showRows, int page = 1)
        {
            try
            {
                // showRows sets the page size. Convert.ToInt32 returns 0 for a null string and
                // throws on non-numeric text, which the catch turns into a 500.
                int maxRows = Convert.ToInt32(showRows);
                bool isCurrent = false;
                // When neither name nor ssn is supplied, EligibilityDateExpired is set to true.
                // Apart from this check the two parameters are not used, and the SSN criterion
                // comes from the user's profile.
                if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(ssn))
                    isCurrent = true;
                var currLever = await fmlaModel.FilterLeaveRequestAsync(new LeaveRequestCriteriaDTO { StatusName = ApplicationStatuses.PENDING, SSN = new UserProfileManager(contextAccessor.HttpContext).GetUserDetails().CaseNo, PageNumber = page, PageSize = maxRows, ExcludeDeletedRequest = true, EligibilityDateExpired = isCurrent });
                return new JsonResult(new { currRequest = currLever });
            }
            catch (Exception e)
            {
                new Logger().LogError(typeof(IndexModel).Name, "OnGetLeaveList", e.Message);
                return StatusCode(500);
            }
        }
    }
}

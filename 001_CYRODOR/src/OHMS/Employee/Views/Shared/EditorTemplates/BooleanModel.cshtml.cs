/*
 * Razor page model whose GET handler does nothing and which holds no state.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace OHMS.Employee.Views.Shared.EditorTemplates
{
    public class BooleanModel : PageModel
    {
        public void OnGet()
        {
        }
    }
}

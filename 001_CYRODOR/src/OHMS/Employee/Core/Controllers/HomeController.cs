/*
 * Serves the home and privacy views, and an error view that is never cached and reports the
 * current request id.
 */
using Microsoft.AspNetCore.Mvc;
using CYRODOR.OHMS.Employee.Controllers;
using OHMS.Employee.Core.Models;
using System.Diagnostics;

namespace OHMS.Employee.Core.Controllers
{
    public class HomeController : BaseController
    {


        public HomeController() : base()
        {

        }

        public IActionResult Index()
        {
            return View();
        }
        public IActionResult Privacy()
        {
            return View();
        }
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            // Uses the current Activity id, or the request's trace identifier when no Activity
            // exists.
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }
    }
}

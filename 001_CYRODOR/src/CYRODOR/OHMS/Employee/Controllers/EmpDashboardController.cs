/*
 * Serves the employee dashboard through the injected ApiMethods service, always keyed on the
 * signed-in user's name. GET Index loads leave balances in hours. HeadShot returns the stored
 * photo or a bundled placeholder. EmployeeDemographics shows details as a partial view and, on
 * POST, checks a phone number before asking the service to update it, answering with a JSON
 * success flag and message. POST Index reloads the balances and fetches leave records for the
 * posted date range. It then renders each whole month in that range as an HTML table whose day
 * cells are coloured by attendance code, followed by a colour legend.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Employee.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using System.IO;
using System.Text.RegularExpressions;
using OHMS.Employee.Interface;
using OHMSEmployee.Models;

namespace CYRODOR.OHMS.Employee.Controllers
{
    [Authorize]
    public class EmpDashboardController : BaseController
    {

        #region Properties & Fields 

        /// <summary>
        /// Data-access service; every action here reads or writes through it.
        /// </summary>
        private readonly ApiMethods api;
        /// <summary>
        /// Used only to locate the placeholder image under the content root.
        /// </summary>
        private readonly IHostEnvironment host;

        #endregion
        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="api"></param>
        public EmpDashboardController(ApiMethods api, IHostEnvironment host)
        {
            this.api = api;
            this.host = host;
        }

        /// <summary>
        /// Retrieves the dashboard data and returns
        /// </summary>
        /// <returns></returns>
        public async Task<IActionResult> Index()
        {
            DashboardViewModel model = new DashboardViewModel();

            //Get employee leave balance in hrs
            model.EmployeeDashboardsblHrs = await api.GetEmpDashboardBalanceHrsAsync(User.Identity?.Name);

            return View(model);


        }


        public async Task<IActionResult> HeadShot()
        {
            var headShotBytes = await api.GetImageBytesFromDatabaseAsync(User.Identity?.Name);

            // A null result means no stored photo; stored bytes are sent as JPEG.
            if (headShotBytes == null)
            {
                // Falls back to a bundled placeholder (a PNG) when the database has no photo.
                var path = Path.Combine(host.ContentRootPath, "wwwroot/Images/Unavailable.png");
                var stream = System.IO.File.OpenRead(path);
                return File(stream, "image/png");
            }

            return File(headShotBytes, "image/jpeg");
        }

        public async Task<ActionResult> EmployeeDemographics()
        {
            var empDemo = await api.GetEmployeeDetailsAsync(User.Identity?.Name);
            return PartialView("_EmployeeDemographics", empDemo);
        }

        [HttpPost]
        public async Task<ActionResult> EmployeeDemographics(string jalletecEIN, string phoneNumber)
        {
            // Accepts ten digits in 3-3-4 groups, with optional parentheses around the area code
            // and an optional dash, dot or space after each of the first two groups; "(555)
            // 123-4567", "555.123.4567" and "5551234567" all match, while an 11-digit number with
            // a leading 1 does not.
            var phoneNumberRegex = new Regex("^\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$");
            if (string.IsNullOrEmpty(phoneNumber) || !phoneNumberRegex.IsMatch(phoneNumber))
            {
                var response = new { success = false, message = "Please enter a valid phone number, enter only numbers." };
                return Json(response);
            }

            // The update is keyed on the signed-in user's name; a false result returns the generic
            // error JSON.
            var result = await api.UpdateEmployeePhoneAsync(User.Identity?.Name, phoneNumber);
            if (result)
            {
                var success = new { success = true, message = "Phone number has been updated successfully." };
                return Json(success);
            }
            else
            {
                var error = new { success = false, message = "An error occurred while processing you request, please try again and if problem perists, please reach out to support." };
                return Json(error);
            }
        }


        [HttpPost]
        public async Task<ActionResult> Index(DashboardViewModel fmlc)
        {
            // Reset so the view receives an empty string on every path that does not set it.
            ViewData["CalendarContent"] = string.Empty;

            //Get employee leave balance in hrs
            // Balances are loaded before the ModelState check so the view has them on both the
            // valid and invalid paths.
            fmlc.EmployeeDashboardsblHrs = await api.GetEmpDashboardBalanceHrsAsync(User.Identity?.Name);

            if (ModelState.IsValid)
            {
                // Only reached with a valid model; StartDate and EndDate are later read with
                // .Value, so both must be set here.
                List<FMLTS_atlog> fmlcs = await api.GetLeaveDataAsync(User.Identity?.Name, fmlc.StartDate, fmlc.EndDate);

                // Null and empty results are treated alike: the message replaces the calendar and
                // the balances are still shown.
                if (fmlcs == null || fmlcs.Count == 0)
                {
                    ViewData["CalendarContent"] = "No data found for the PRN/EIN & date range entered";
                    return View("Index", fmlc);
                }

                fmlc.CalenderDates = new List<string>();

                StringBuilder sb = new StringBuilder();
                System.DateTime StartDate = fmlc.StartDate.Value, EndDate = fmlc.EndDate.Value;

                int weekRows = 0, count = 0, blankCells = 0, day = 0;
                string month = string.Empty;

                // The calendar widens the range to whole months, running from the 1st of the start
                // month to the last day of the end month, so a range from the 15th of one month to
                // the 3rd of the next draws both months completely. The strings are built as
                // month/day/year and parsed with the invariant culture, which reads them in that
                // order.
                System.DateTime CalStartDate = System.DateTime.Parse(StartDate.Month.ToString() + "/1/" + StartDate.Year.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                System.DateTime CalEndDate = System.DateTime.Parse(EndDate.Month.ToString() + "/" + System.DateTime.DaysInMonth(EndDate.Year, EndDate.Month).ToString() + "/" + EndDate.Year.ToString(), System.Globalization.CultureInfo.InvariantCulture);

                sb.Append(@"<tr>");
                // Walks one day at a time; each month's table is finished and pushed into
                // CalenderDates on its last day, so the list holds one HTML string per month in
                // order.
                while (CalStartDate <= CalEndDate)
                {
                    // A change in month name marks the first day of a new month and opens its
                    // table; consecutive months always differ in name, so this fires once per
                    // month.
                    if (month != System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(CalStartDate.Month))
                    {
                        weekRows = 1;
                        month = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(CalStartDate.Month);
                        sb.Append(@"<td style='width:1%;'>.</td><table border=1 style='border-style: solid'>");
                        sb.Append(@"<tr><td colspan=7 align='center'>" + month + " " + CalStartDate.Year + " </td></tr>");
                        sb.Append(@"<tr>");
                        // Header cells are day names in DayOfWeek order, Sunday first, cut to
                        // their first letters.
                        for (int i = 0; i < 7; i++)
                        {
                            if (i == 5)
                            {
                                sb.Append(@"<td>" + (System.Enum.GetName(typeof(DayOfWeek), i).Substring(0, 4)) + "</td>");
                            }
                            else
                            {
                                sb.Append(@"<td>" + (System.Enum.GetName(typeof(DayOfWeek), i).Substring(0, 3)) + "</td>");
                            }
                        }
                        sb.Append(@"</tr>");

                        sb.Append(@"<tr>");
                        // DayOfWeek is 0 for Sunday, so day - 1 leading blank cells align the 1st;
                        // a month starting on Wednesday (3) gets 3 blanks.
                        day = (int)CalStartDate.DayOfWeek + 1;
                        for (int j = 1; j <= (day - 1); j++)
                        {
                            sb.Append(@"<td>&nbsp;</td>");
                        }
                    }
                    // count tracks cells placed since the last Saturday and feeds the end-of-month
                    // padding; leading blanks are not counted.
                    count = count + 1;

                    // Dates are compared as short date strings, ignoring time of day; the first
                    // record for a day decides its colour.
                    FMLTS_atlog item = fmlcs.Where(a => a.attdat.ToShortDateString() == CalStartDate.ToShortDateString()).FirstOrDefault();

                    if (item != null)
                    {
                        // Codes not listed fall to a plain cell, the same as a day with no record.
                        switch (item.attcod)
                        {
                            case "FML":
                            case "2CP":
                            case "2FM":
                            case "FMC":
                                sb.Append(@"<td bgcolor='yellow'>" + CalStartDate.Day + "</td>");
                                break;
                            case "RDO":
                                sb.Append(@"<td bgcolor='blue'>" + CalStartDate.Day + "</td>");
                                break;
                            case "DOA":
                                sb.Append(@"<td bgcolor='green'>" + CalStartDate.Day + "</td>");
                                break;
                            case "DML":
                                sb.Append(@"<td bgcolor='gray'>" + CalStartDate.Day + "</td>");
                                break;
                            case "SIC":
                            case "SL":
                            case "S1D":
                            case "S1P":
                            case "S2P":
                                sb.Append(@"<td bgcolor='orange'>" + CalStartDate.Day + "</td>");
                                break;
                            case "VAC":
                            case "VP1":
                            case "VP3":
                            case "VL1":
                            case "VL3":
                                sb.Append(@"<td bgcolor='purple'>" + CalStartDate.Day + "</td>");
                                break;
                            case "WCA":
                            case "WCD":
                            case "WCH":
                            case "WCI":
                                sb.Append(@"<td bgcolor='red'>" + CalStartDate.Day + "</td>");
                                break;
                            default:
                                sb.Append(@"<td>" + CalStartDate.Day + "</td>");
                                break;
                        }
                    }
                    else
                    {
                        sb.Append(@"<td>" + CalStartDate.Day + "</td>");
                    }

                    day = (int)CalStartDate.DayOfWeek + 1;

                    // Saturday (day 7) closes the week row and opens the next one.
                    if (day == 7)
                    {
                        sb.Append(@"</tr><tr>");
                        weekRows = weekRows + 1;
                        count = 0;
                    }

                    // On the month's last day the open row is padded to seven cells: a month
                    // ending on Tuesday has count 3 after Sunday to Tuesday, so it gets 4 blanks.
                    // A month ending on Saturday has count reset to 0, so the freshly opened row
                    // becomes seven blanks.
                    if (CalStartDate.Day == System.DateTime.DaysInMonth(CalStartDate.Year, CalStartDate.Month))
                    {
                        blankCells = 7 - count;
                        for (int i = 1; i <= blankCells; i++)
                        {
                            sb.Append(@"<td>&nbsp;</td>");
                        }
                        sb.Append(@"</tr>");
                        // weekRows starts at 1 and rises at each Saturday; when it reads 5 at
                        // month end, one extra all-blank row is added.
                        if (weekRows == 5)
                        {
                            sb.Append(@"<tr>");
                            for (int i = 1; i <= 7; i++)
                            {
                                sb.Append(@"<td>&nbsp;</td>");
                            }
                            sb.Append(@"</tr>");
                        }
                        sb.Append(@"</table>");
                        // The first month's string also carries the opening "<tr>" appended before
                        // the loop.
                        fmlc.CalenderDates.Add(sb.ToString());
                        sb.Clear();
                    }

                    CalStartDate = CalStartDate.AddDays(1);
                }

                // The buffer is already empty after the last month's flush; the legend pairs each
                // colour with the codes used in the switch.
                sb.Clear();
                sb.Append(@"<br/><table>");
                sb.Append(@"<tr><td width='5%'  bgcolor='yellow'></td><td >&nbsp;FML - Family Medical Leave</td></tr>");
                sb.Append(@"<tr><td width='5%'  bgcolor='blue'></td><td >&nbsp;RDO - Regular Day Off</td></tr>");
                sb.Append(@"<tr><td width='5%'  bgcolor='green'></td><td >&nbsp;DOA - Day Off Assigned</td></tr>");
                sb.Append(@"<tr><td width='5%'  bgcolor='gray'></td><td >&nbsp;DML - Decision Making Leave</td></tr>");
                sb.Append(@"<tr><td width='5%'  bgcolor='orange'></td><td >&nbsp;SIC/SL/S1D/S1P/S2P - Sick Leave</td></tr>");
                sb.Append(@"<tr><td width='5%'  bgcolor='purple'></td><td>&nbsp;VAC/VP1/VP3/VL1/VL3 - Vacation</td></tr>");
                sb.Append(@"<tr><td width='5%'  bgcolor='red'></td><td >&nbsp;WCA/WCD/WCH/WCI - Workers' Comp.</td></tr>");
                sb.Append(@"</table>");
                ViewData["CalendarContent"] = sb.ToString();
                // The legend is exposed both through ViewData and on the model.
                fmlc.CalenderText = sb.ToString();

                return View("Index", fmlc);
            }
            else
            {
                // Invalid input shows the view with the balances loaded above and no calendar.
                return View("Index", fmlc);
            }
        }
    }
}

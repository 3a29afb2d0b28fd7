using System;
using OHMS.Employee.Interface;
using CYRODOR.OHMS.Employee.Controllers;
using System.Threading.Tasks;
using System.Net.Http;
using Microsoft.AspNetCore.Authorization;
using OHMSEmployee.Models;
using CYRODOR.OHMS.Domain.Entities;
using Microsoft.AspNetCore.Mvc;

namespace OHMSEmployee.Controllers
{
    [Authorize]
    public class FAQController : BaseController
    {
        ApiMethods Api { get; }
        public FAQController(ApiMethods api)
        {
            Api = api;
        }

        public async Task<ActionResult> Faq(string moduleid)
        {
            var model = new EmployeeFAQViewModel();
            // The false argument is passed through to the leave type lookup unchanged.
            model.Lleavetype = await Api.GetLeaveTypesAsync(false);
            // ModuleId comes from the moduleid argument; a missing or unreadable one leaves 0, which
            // falls back to module 2.
            model.ModuleId = int.TryParse(moduleid, out var module) ? module : 0;
            if (model.ModuleId == 0)
            {
                model.ModuleId = 2;
            }

            return View(model);
        }

        public async Task<ActionResult> EmpSLFaq(string moduleid)
        {

            var selectedfields = "questionid,categoryname";
            // The dropdown sends the group's id and FAQs are filed under the group's name.
            // With no module given, FAQs for "fmla" are fetched, returning only the question id
            // and category name fields.
            var leavetypes = await Api.GetLeaveTypesAsync(false);
            var category = leavetypes?.FirstOrDefault(l => l.ApplicationGroupId.ToString() == moduleid)?.ApplicationGroupName;
            var model = await Api.GetFAQ(selectedfields, category ?? moduleid ?? "fmla");
            model.Lleavetype = leavetypes;
            return PartialView("EmpSLFaq", model);
        }

    }
}

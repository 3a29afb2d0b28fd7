/*
 * Fetches the signed-in employee's FML balances through ApiMethods and renders them in the
 * _EmployeeFMLBalances view, replacing the numeric hours-worked value with a threshold label. A
 * null result is replaced by an empty EmployeeFMLBalances.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using OHMS.Employee.Interface;
using System.Net.Http;
using Microsoft.Extensions.Configuration;
using OHMSEmployee.Models;
using Newtonsoft.Json;
using Serilog;
using OHMSEmployee.Helpers;
using X.PagedList;

namespace OHMSEmployee.ViewComponents
{
    public class EmployeeFMLBalancesViewComponent : ViewComponent
    {
        public EmployeeFMLBalancesViewComponent(IHttpClient Client, ApiMethods api)
        {
            client = Client.GetEmployeeControllerClient();
            Api = api;
        }
        public HttpClient client { get; }
        public ApiMethods Api { get;}

        public async Task<IViewComponentResult> InvokeAsync(string sort, int? page)
        {
        

            var res = await Api.GetEmployeeFMLBalancesAsync(User.Identity.Name);


            if (res != null)
            {
                double hoursWorked;

                // Parsable hours become a label around 1250: "1300" shows as ">=1250" and "1249.5"
                // as "<1250". Text that does not parse is left unchanged.
                if (double.TryParse(res.Hrs_Wrkd, out hoursWorked))
                {
                    if (hoursWorked >= 1250)
                    {
                        res.Hrs_Wrkd = ">=1250";
                    }
                    else
                    {
                        res.Hrs_Wrkd = "<1250";
                    }
                  
                }


             
            }
            else
            {
                // A default object lets the view render even when no balances come back.
                res = new EmployeeFMLBalances();
           
            }


            return View("~/Views/FMLA/_EmployeeFMLBalances.cshtml", res);


        }

    }

    


}

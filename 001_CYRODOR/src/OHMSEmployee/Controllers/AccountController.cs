/*
 * Sends sign-in, sign-out and timeout sign-out to an external identity portal whose base address
 * is read from configuration once, in the constructor. Login turns a local return path into an
 * absolute address on this site and passes it to the portal, escaped, as a query value.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace OHMSEmployee.Controllers
{
    public class AccountController : Controller
    {
        readonly string IdentityUrl;
        public AccountController(IConfiguration config)
        {
            IdentityUrl = config["IdentityPortalUrl"];
        }
        [AllowAnonymous]
        public ActionResult Login(string returnUrl)
        {
            // Scheme plus host, with the port if any, is prefixed to the local path so the portal
            // can send the browser back to this site.
            string schemeHost = this.Request.Scheme + "://" + this.Request.Host.Value;

            // IsLocalUrl rejects absolute or off-site addresses, so only a path on this site
            // survives.
            if (returnUrl == null || !Url.IsLocalUrl(returnUrl))
            {
                // With no local return path, sign-in lands on the employee dashboard.
                returnUrl = "/EmpDashboard/Index";
            }           

            // IdentityUrl is joined with no separator, so the configured value must end with a
            // slash.
            return Redirect(IdentityUrl + "Account/login?returnUrl=" + Uri.EscapeDataString(schemeHost + returnUrl));
           
        }

        public ActionResult LogOff(string returnUrl)
        {
            return Redirect(IdentityUrl + "Account/logoff");
        }

        public ActionResult TimeoutLogOff(string returnUrl)
        {
            return Redirect(IdentityUrl + "Account/timeoutlogoff");
        }
   
    }
}

// Part of the back-end stand-in: the identity portal's sign-in and sign-out pages. A known EIN signs
// in with the claims the employee portal reads, into the shared authentication cookie.
using System.Net;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;

namespace OHMS.Backend;

public static class IdentityPortal
{
    public static void Map(WebApplication app)
    {
        app.MapGet("/Account/login", (string returnUrl) => Page(Form(returnUrl, null)));

        app.MapPost("/Account/login", async (HttpContext context, Store store) =>
        {
            var form = await context.Request.ReadFormAsync();
            string ein = form["ein"].ToString().Trim(), returnUrl = form["returnUrl"];
            var employee = store.Employee(ein);
            if (employee == null)
            {
                return Page(Form(returnUrl, $"No employee has the EIN '{ein}'."));
            }
            var identity = new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, employee.MDotEIN),
                new Claim("FullName", $"{employee.FirstName} {employee.LastName}"),
                new Claim("Email", employee.Email ?? ""),
                new Claim("ImpersonateWord", ""),
                new Claim("AdminUserName", ""),
                new Claim(ClaimTypes.Role, "Employee")
            }, CookieAuthenticationDefaults.AuthenticationScheme);
            await context.SignInAsync(new ClaimsPrincipal(identity));
            return Results.Redirect(string.IsNullOrEmpty(returnUrl) ? "/Account/login" : returnUrl);
        });

        app.MapGet("/Account/logoff", async (HttpContext context) =>
        {
            await context.SignOutAsync();
            return Page("<p>You have been signed out.</p><p><a href=\"/Account/login\">Sign in again</a></p>");
        });

        app.MapGet("/Account/timeoutlogoff", async (HttpContext context) =>
        {
            await context.SignOutAsync();
            return Page("<p>Your session has timed out and you have been signed out.</p><p><a href=\"/Account/login\">Sign in again</a></p>");
        });
    }

    private static string Form(string returnUrl, string message)
    {
        return (message == null ? "" : $"<p class=\"error\">{WebUtility.HtmlEncode(message)}</p>") +
            "<form method=\"post\" action=\"/Account/login\">" +
            $"<input type=\"hidden\" name=\"returnUrl\" value=\"{WebUtility.HtmlEncode(returnUrl)}\" />" +
            "<label>EIN <input name=\"ein\" autofocus /></label> <button type=\"submit\">Sign in</button></form>";
    }

    private static IResult Page(string body)
    {
        return Results.Content($"<!DOCTYPE html><html><head><title>OHMS sign-in</title></head><body><h1>OHMS sign-in</h1>{body}</body></html>", "text/html");
    }
}

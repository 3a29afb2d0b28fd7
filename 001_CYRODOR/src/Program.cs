/*
 * Builds and runs the MVC site. It registers services for the back-end API clients, mapping and
 * exception handling, reads the sign-in cookie, and sends each request through the middleware in
 * the order added below.
 */
using CYRODOR.OHMS.Employee.Helpers;
using CYRODOR.OHMS.Employee.Mapping;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.DataProtection;
using OHMS.Employee.Interface;
using Serilog;

var builder = WebApplication.CreateBuilder(args);

builder.Host.UseSerilog((context, logger) => logger.ReadFrom.Configuration(context.Configuration));

builder.Services.AddControllersWithViews();
// Scoped, so each request gets its own OHMSHttpClient instance.
builder.Services.AddScoped<IHttpClient, OHMSHttpClient>();
builder.Services.AddScoped<ApiMethods>();
builder.Services.AddAutoMapper(config => config.AddProfile<MappingProfile>());
builder.Services.AddTransient<GlobalExceptionHandling>();

// The identity portal issues the authentication cookie: both share its name, the data-protection
// keys and the application name.
builder.Services.AddDataProtection()
    .PersistKeysToFileSystem(new DirectoryInfo(Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["SharedCookie:KeysFolder"])))
    .SetApplicationName(builder.Configuration["SharedCookie:ApplicationName"]);
builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme)
    .AddCookie(options =>
    {
        options.Cookie.Name = builder.Configuration["SharedCookie:Name"];
        options.LoginPath = "/Account/Login";
        options.ReturnUrlParameter = "returnUrl";
    });
builder.Services.AddAuthorization();

var app = builder.Build();

// Added first, so it wraps every later component; an exception from later on reaches the
// /Home/Error handler before this one.
app.UseMiddleware<GlobalExceptionHandling>();
app.UseExceptionHandler("/Home/Error");
app.UseStaticFiles();
app.UseRouting();
// Must stay after routing and before authorization, so that the cookie's user is known when
// endpoint authorization is checked.
app.UseAuthentication();
app.UseAuthorization();
app.MapControllerRoute(name: "default", pattern: "{controller=Home}/{action=Index}/{id?}");

app.Run();

public partial class Program
{
}

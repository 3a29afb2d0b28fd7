// Part of the back-end stand-in: the API endpoints of the portal's Employee jobs (dashboard
// balances, photo, details and phone, attendance rows, FAQ, application groups).
using CYRODOR.OHMS.Domain.Entities;

namespace OHMS.Backend;

public static class EmployeeApi
{
    /// <summary>
    /// Data/dashboard.json: the employees' photos and time-and-attendance rows.
    /// </summary>
    public class DashboardSeed
    {
        public List<EmployeeBlob> Photos { get; set; } = new();
        public List<FMLTS_atlog> Attendance { get; set; } = new();
    }

    public static void Map(WebApplication app, Store store, Outbox outbox)
    {
        var seed = store.Load<DashboardSeed>("dashboard.json");
        var faqs = store.Load<List<EmployeeFAQ>>("faq.json");
        var employee = Api.Area(app, "WebAPIEmployeeController");
        var application = Api.Area(app, "WebAPIApplicationController");
        var report = Api.Area(app, "WebAPIReportController");

        employee.MapGet("employeedetails/{ein}", (string ein) =>
            store.Employee(ein) is { } detail ? Results.Ok(detail) : Results.NotFound());

        employee.MapPost("{ein}/phone", (string ein, string phoneNumber) =>
        {
            lock (store.Gate)
            {
                var detail = store.Employee(ein);
                if (detail == null)
                {
                    return Results.NotFound();
                }
                detail.PhoneNumber = phoneNumber;
                return Results.Ok(true);
            }
        });

        employee.MapGet("employeedashboard/{ein}", (string ein) =>
            store.Balance(ein) is { } balance ? Results.Ok(balance) : Results.NotFound());

        employee.MapGet("employeeblob/{ein}", (string ein) =>
            seed.Photos.FirstOrDefault(p => p.MDotEIN == ein) is { } photo ? Results.Ok(photo) : Results.NotFound());

        employee.MapGet("employeefaq", (HttpResponse response, string sort, int? page, int? pageSize, string categoryname) =>
        {
            var rows = faqs.Where(f => string.Equals(f.CategoryName, categoryname, StringComparison.OrdinalIgnoreCase));
            return Api.Page(response, Api.Sort(rows, sort), page ?? 1, pageSize ?? 10);
        });

        // isRemovedApplication=True lists every group, False only those shown on the screens.
        application.MapGet("leavetype", (bool? isRemovedApplication) =>
            store.ApplicationGroups.Where(g => isRemovedApplication == true || g.IsDisplayUI).ToList());

        report.MapGet("GetLeaveData", (string ein, string prn, DateTime startTime, DateTime endTime) =>
            seed.Attendance
                .Where(a => (a.attemp == ein || (!string.IsNullOrEmpty(prn) && a.attemp == prn))
                    && a.attdat >= startTime.Date && a.attdat <= endTime)
                .OrderBy(a => a.attdat)
                .ToList());
    }
}

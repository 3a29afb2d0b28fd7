using System.Net;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace CYRODOR.OHMS.Tests;

public class FmlaTests : IClassFixture<PortalFixture>
{
    private readonly PortalFixture fixture;

    public FmlaTests(PortalFixture fixture)
    {
        this.fixture = fixture;
    }

    // Create records the caller's address, which the test server leaves unset: this class's portal sets it.
    private static readonly ConditionalWeakTable<PortalFixture, WebApplicationFactory<Program>> Portals = new();

    private sealed class RemoteAddress : IStartupFilter
    {
        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
        {
            app.Use((context, call) => { context.Connection.RemoteIpAddress = IPAddress.Loopback; return call(); });
            next(app);
        };
    }

    private async Task<HttpClient> SignInAsync(string ein)
    {
        var portal = Portals.GetValue(fixture, f => f.Portal.WithWebHostBuilder(b => b.ConfigureServices(s => s.AddSingleton<IStartupFilter, RemoteAddress>())));
        var client = portal.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        client.DefaultRequestHeaders.Add("Cookie", (await fixture.SignInAsync(ein)).DefaultRequestHeaders.GetValues("Cookie"));
        return client;
    }

    private static string Text(string html) =>
        WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Regex.Replace(html, "<script.*?</script>", " ", RegexOptions.Singleline), "<[^>]+>", " "), @"\s+", " "));

    private async Task<string> PageAsync(HttpClient client, string url)
    {
        var response = await client.GetAsync(url);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return Text(await response.Content.ReadAsStringAsync());
    }

    private static string Day(int days) => DateTime.Today.AddDays(days).ToString("MM/dd/yyyy");

    [Fact]
    public async Task DashboardShowsBalancesAndAPagedCaseListWhoseHeadersSortThroughEmpDashboard()
    {
        var client = await SignInAsync("100001");
        var html = await (await client.GetAsync("/FMLA/Index")).Content.ReadAsStringAsync();

        Assert.Contains("href=\"/FMLA/EmpDashboard?sort=ReasonName\"", html);
        Assert.Contains("href=\"/FMLA/EmployeeLeaveDetails/1006?applicantName=Maria%20Lopez\"", html);
        Assert.Contains("href=\"/FMLA/EmployeeLeaveCaseHistory/1006\"", html);
        var text = Text(html);
        Assert.Contains("03/05/2012 >=1250 464 hours (58 days) 1016 hours (127 days)", text);
        Assert.Contains("Page 1 of 2", text);
        Assert.DoesNotContain("02/03/2025", text);

        var page2 = await PageAsync(client, "/FMLA/EmpDashboard?page=2");
        Assert.Contains("1001 01/20/2025 Serious Health Condition of Employee 02/03/2025 03/14/2025 Closed", page2);
        var byStatus = await PageAsync(client, "/FMLA/EmpDashboard?sort=CaseStatus_DESC");
        Assert.InRange(byStatus.IndexOf(" Denied "), 0, byStatus.IndexOf(" Closed EndDate "));
    }

    [Theory]
    [InlineData("100001", "03/05/2012 >=1250 464 hours")]
    [InlineData("100002", "06/17/2019 <1250 457.5 hours")]
    [InlineData("100003", "02/12/2024 >=1250 480 hours")]
    public async Task HoursWorkedAreBandedAt1250InclusiveOverTheLastYear(string ein, string balances)
    {
        var client = await SignInAsync(ein);

        Assert.Contains(balances, await PageAsync(client, "/FMLA/Index"));
    }

    [Fact]
    public async Task CaseDetailsAndHistoryOpenFromTheList()
    {
        var client = await SignInAsync("100001");

        var details = await PageAsync(client, "/FMLA/EmployeeLeaveDetails/1002?applicantName=Maria%20Lopez");
        Assert.Contains("Case Id 1002 Leave Reason Care of Seriously ill Family Member Employee Name Maria Lopez Relation Child Family Member Date of Birth 04/09/2016 Dependent Name Lucas,Lopez", details);
        Assert.Contains("Status Closed EndDate Provider Details Name Beatrice , Chen", details);
        var history = await PageAsync(client, "/FMLA/EmployeeLeaveCaseHistory/1002");
        Assert.Contains("Case History - Case 1002", history);
        Assert.Contains("Pending Case submitted Maria Lopez 05/30/2025 11:15 AM Approved Intermittent leave approved", history);
    }

    [Theory]
    [InlineData(2001, "Expected Due Date 09/10/2026")]
    [InlineData(1004, "Child Care Begin Date 03/02/2026")]
    [InlineData(1006, "Employee Date Of Birth 05/12/1984")]
    public async Task DetailsLabelTheImpactDateByReason(int id, string label)
    {
        var client = await SignInAsync("100001");

        var details = await PageAsync(client, $"/FMLA/EmployeeLeaveDetails/{id}");
        Assert.Contains(label, details);
        Assert.Equal(id != 1004, details.Contains("Provider Details"));
    }

    [Fact]
    public async Task TimeLogsSumTheLastYearsFmlAndFmcRowsAndTheHoursWorked()
    {
        var client = await SignInAsync("100001");

        var fml = await PageAsync(client, "/FMLA/Employeeatlog");
        Assert.Contains("FML Time Log", fml);
        Assert.Contains("Leave limit 480 hours Hours used 16.0 hours Balance 464.0 hours", fml);
        Assert.DoesNotContain("10/06/2025", fml);
        Assert.Contains("FMC Time Log", await PageAsync(client, "/FMLA/EmployeeFMCLog"));
        Assert.Contains("Leave limit 1040 hours Hours used 24.0 hours Balance 1016.0 hours", await PageAsync(client, "/FMLA/EmployeeFMCLog"));
        var hours = await PageAsync(client, "/FMLA/EmployeeHoursWorked");
        Assert.Contains("11/30/2026 REG 144.0", hours);
        Assert.Contains("Total 1802.5 hours", hours);
        Assert.DoesNotContain("11/29/2025", hours);
    }
}

using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;

namespace CYRODOR.OHMS.Tests;

public class DashboardTests : IClassFixture<PortalFixture>
{
    private readonly PortalFixture fixture;

    public DashboardTests(PortalFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public async Task DashboardShowsTheBalancesThePhotoAndTheCalendarForm()
    {
        var client = await fixture.SignInAsync("100001");
        var html = await client.GetStringAsync("/EmpDashboard/Index");
        Assert.Contains("<td>Sick Leave</td><td>96.0</td>", html);
        Assert.Contains("<td>FMLA Military Caregiver</td><td>1040.0</td>", html);
        Assert.Contains("src=\"/EmpDashboard/HeadShot\"", html);
        Assert.Contains("id=\"StartDate\"", html);
        Assert.Contains("id=\"EndDate\"", html);
    }

    [Fact]
    public async Task CalendarDrawsWholeMonthsColouredPerCodeOrSaysNoDataOrAsksForTheDates()
    {
        // Lets the CultureInfo.CurrentCulture set further down flow into the server's request
        // handling; without it the en-GB post would be parsed in the server's own culture.
        fixture.Portal.Server.PreserveExecutionContext = true;
        var client = await fixture.SignInAsync("100001");
        var html = await (await client.PostAsync("/EmpDashboard/Index", PortalFixture.Form(("StartDate", "11/01/2026"), ("EndDate", "12/10/2026")))).Content.ReadAsStringAsync();
        // Each month is drawn as its own bordered table; the lazy match with Singleline stops at
        // the first closing tag, so one match is one month.
        var months = Regex.Matches(html, "<table border=1.*?</table>", RegexOptions.Singleline).Select(m => m.Value).ToList();
        Assert.Equal(2, months.Count);
        Assert.Contains("November 2026", months[0]);
        // Whole months are drawn even though the range ends on the 10th: 30 November cells plus 31
        // December cells make 61.
        Assert.Equal(61, Regex.Matches(string.Concat(months), @"<td( bgcolor='\w+')?>\d+</td>").Count);
        var coloured = Regex.Matches(html, @"<td bgcolor='(\w+)'>(\d+)</td>").Select(m => m.Groups[1].Value + ":" + m.Groups[2].Value);
        // Cells come in page order, so the last two are December days.
        Assert.Equal(new[] { "yellow:2", "yellow:3", "blue:7", "green:13", "orange:18", "gray:1", "orange:8" }, coloured);
        // A day without a code keeps a plain cell.
        Assert.Contains("<td>25</td>", months[0]);
        Assert.Contains("Workers' Comp.", html);

        // A range with no rows shows the message and draws no tables at all.
        var none = await (await client.PostAsync("/EmpDashboard/Index", PortalFixture.Form(("StartDate", "03/01/2026"), ("EndDate", "04/30/2026")))).Content.ReadAsStringAsync();
        Assert.Contains("No data found for the PRN/EIN & date range entered", none);
        Assert.DoesNotContain("<table border=1", none);

        // The culture is restored before any assert runs, so a failure further down cannot leave
        // the thread in en-GB.
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("en-GB");
        var dayFirst = await (await client.PostAsync("/EmpDashboard/Index", PortalFixture.Form(("StartDate", "15/11/2026"), ("EndDate", "20/11/2026")))).Content.ReadAsStringAsync();
        CultureInfo.CurrentCulture = culture;
        // 15/11 to 20/11 read day-first falls entirely in November, so only that month's 30 cells
        // are drawn.
        Assert.Equal(30, Regex.Matches(dayFirst, @"<td( bgcolor='\w+')?>\d+</td>").Count);
        Assert.Contains("<td bgcolor='orange'>18</td>", dayFirst);

        var empty = await (await client.PostAsync("/EmpDashboard/Index", PortalFixture.Form(("StartDate", ""), ("EndDate", "")))).Content.ReadAsStringAsync();
        Assert.Contains("From date cannot be empty and should be a valid date", empty);
        Assert.Contains("To date cannot be empty and should be a valid date", empty);
        // Failed date validation still renders the balances.
        Assert.Contains("<td>Sick Leave</td><td>96.0</td>", empty);
    }

    [Fact]
    public async Task HeadShotIsTheStoredPhotoOrThePlaceholder()
    {
        var withPhoto = await (await fixture.SignInAsync("100001")).GetAsync("/EmpDashboard/HeadShot");
        var bytes = await withPhoto.Content.ReadAsByteArrayAsync();
        // The first four bytes of every PNG file.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, bytes.Take(4));
        Assert.NotEqual(PlaceholderBytes(), bytes);

        // 100002 has no stored photo, so the placeholder comes back with 200 and a PNG type rather
        // than an error.
        var without = await (await fixture.SignInAsync("100002")).GetAsync("/EmpDashboard/HeadShot");
        Assert.Equal(HttpStatusCode.OK, without.StatusCode);
        Assert.Equal("image/png", without.Content.Headers.ContentType.MediaType);
        Assert.Equal(PlaceholderBytes(), await without.Content.ReadAsByteArrayAsync());
    }

    private static byte[] PlaceholderBytes()
    {
        // Read from the source tree so the comparison follows whatever image the site ships.
        return File.ReadAllBytes(Path.Combine(PortalFixture.RepositoryRoot, "001_CYRODOR", "src", "wwwroot", "Images", "Unavailable.png"));
    }

    [Fact]
    public async Task DemographicsShowTheDetailsAndThePhoneUpdateAnswersWithItsMessage()
    {
        var client = await fixture.SignInAsync("100002");
        var partial = await client.GetStringAsync("/EmpDashboard/EmployeeDemographics");
        Assert.Contains("James Carter", partial);
        Assert.Contains("06/17/2019", partial);
        Assert.Contains("value=\"2175550188\"", partial);

        // The phone number is stored as typed; the field shows it back with its punctuation.
        var updated = await client.PostAsync("/EmpDashboard/EmployeeDemographics", PortalFixture.Form(("jalletecEIN", "100002"), ("phoneNumber", "(217) 555-0199")));
        Assert.Contains("\"message\":\"Phone number has been updated successfully.\"", await updated.Content.ReadAsStringAsync());
        Assert.Contains("value=\"(217) 555-0199\"", await client.GetStringAsync("/EmpDashboard/EmployeeDemographics"));

        var refused = await client.PostAsync("/EmpDashboard/EmployeeDemographics", PortalFixture.Form(("jalletecEIN", "100002"), ("phoneNumber", "555-01")));
        Assert.Contains("\"success\":false", await refused.Content.ReadAsStringAsync());
        // The refused number leaves the earlier value in place.
        Assert.Contains("value=\"(217) 555-0199\"", await client.GetStringAsync("/EmpDashboard/EmployeeDemographics"));
    }
}

public class FaqTests : IClassFixture<PortalFixture>
{
    private readonly PortalFixture fixture;

    public FaqTests(PortalFixture fixture)
    {
        this.fixture = fixture;
    }

    private static List<string> Questions(string html)
    {
        // Question cells are those holding no nested tags and ending in "?"; entities are decoded
        // so that apostrophes compare as text.
        return Regex.Matches(html, @"<td>([^<]*\?)</td>").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
    }

    [Fact]
    public async Task FaqListsTheShownModulesWithFmlaPickedAndEachModuleLoadsItsOwnQuestions()
    {
        var client = await fixture.SignInAsync("100001");
        var page = await client.GetStringAsync("/FAQ/Faq");
        Assert.Contains("<option selected=\"selected\" value=\"2\">FMLA</option>", page);
        Assert.Contains("<option value=\"4\">H&amp;A</option>", page);
        // Modules not listed in the dropdown must not appear anywhere on the page.
        Assert.DoesNotContain("Days off", page);

        Assert.Equal(new[] { "How do I report a sick day?", "When is a doctor's note needed?" }, Questions(await client.GetStringAsync("/FAQ/EmpSLFaq?moduleid=1")));
        var fmla = await client.GetStringAsync("/FAQ/EmpSLFaq?moduleid=2");
        Assert.Contains("3 question(s)", fmla);
        Assert.Equal("Who is eligible for FMLA leave?", Questions(fmla)[0]);
        // With no moduleid the page falls back to module 2, the same one preselected above.
        Assert.Equal(Questions(fmla), Questions(await client.GetStringAsync("/FAQ/EmpSLFaq")));
    }
}

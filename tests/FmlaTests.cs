/*
 * Integration tests for the FMLA pages, run against an in-memory test server. Each test signs in
 * by employee number, sends GETs and form posts, and checks the raw markup or the page reduced to
 * plain text by Text. SignInAsync builds one wrapped portal per fixture, with a startup filter
 * that sets the caller's address, and copies the session cookie obtained through the fixture onto
 * a client that does not follow redirects. CreateAsync and UploadAsync build the Create and upload
 * posts from fixed defaults, which each test changes. All tests share one fixture and its data, so
 * cases created by one test stay visible to later tests.
 */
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
    /// <summary>
    /// Shared by every test in the class through IClassFixture, so the seeded data and anything a
    /// test writes carry over between tests.
    /// </summary>
    private readonly PortalFixture fixture;

    public FmlaTests(PortalFixture fixture)
    {
        this.fixture = fixture;
    }

    // Create records the caller's address, which the test server leaves unset: this class's portal sets it.
    private static readonly ConditionalWeakTable<PortalFixture, WebApplicationFactory<Program>> Portals = new();

    /// <summary>
    /// Startup filter whose middleware runs ahead of the rest of the pipeline and sets the
    /// connection's remote address to loopback on every request.
    /// </summary>
    private sealed class RemoteAddress : IStartupFilter
    {
        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
        {
            // Set before next(app) builds the remaining pipeline, so every later middleware and
            // controller sees the address.
            app.Use((context, call) => { context.Connection.RemoteIpAddress = IPAddress.Loopback; return call(); });
            next(app);
        };
    }

    /// <summary>
    /// GetValue builds the wrapped factory only on the first call for a given fixture and returns
    /// the same one afterwards. The weak table lets it live only as long as the fixture.
    /// Auto-redirect is off, so tests can read 302 responses and their Location headers directly.
    /// </summary>
    private async Task<HttpClient> SignInAsync(string ein)
    {
        var portal = Portals.GetValue(fixture, f => f.Portal.WithWebHostBuilder(b => b.ConfigureServices(s => s.AddSingleton<IStartupFilter, RemoteAddress>())));
        var client = portal.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        // Signs in through the fixture's own client and replays every Cookie header value from it
        // on the new client, carrying the session over.
        client.DefaultRequestHeaders.Add("Cookie", (await fixture.SignInAsync(ein)).DefaultRequestHeaders.GetValues("Cookie"));
        return client;
    }

    /// <summary>
    /// Removes script blocks first; Singleline lets them span lines and the lazy match stops at the
    /// first closing tag. It then replaces each tag with a space, collapses whitespace runs, and
    /// decodes entities last. For example "&lt;td&gt;In&lt;/td&gt;\n&lt;td&gt;Review&lt;/td&gt;"
    /// becomes " In Review ". Decoding last means an encoded "&amp;lt;b&amp;gt;" is kept as the
    /// text "&lt;b&gt;" rather than stripped.
    /// </summary>
    private static string Text(string html) =>
        WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Regex.Replace(html, "<script.*?</script>", " ", RegexOptions.Singleline), "<[^>]+>", " "), @"\s+", " "));

    /// <summary>
    /// Redirects are not followed, so a page that redirects fails the 200 check here instead of
    /// being read.
    /// </summary>
    private async Task<string> PageAsync(HttpClient client, string url)
    {
        var response = await client.GetAsync(url);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return Text(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Date offset from today in the form's MM/dd/yyyy format: Day(0) is today and Day(-1) is
    /// yesterday.
    /// </summary>
    private static string Day(int days) => DateTime.Today.AddDays(days).ToString("MM/dd/yyyy");

    /// <summary>
    /// Posts the Create form: reason 3 with provider 3, a block of time from start to end, authorized and signed
    /// today; changes replace fields, a null change drops one.
    /// </summary>
    private static async Task<HttpResponseMessage> CreateAsync(HttpClient client, int start, int end, params (string Name, string Value)[] changes)
    {
        // Defaults form a valid request for reason 3 with provider 3 chosen from the list. Tests
        // that expect a refusal change or drop just one field. The antiforgery token is fetched
        // from the same page the form is posted to.
        var form = new Dictionary<string, string>
        {
            ["__RequestVerificationToken"] = await PortalFixture.AntiForgeryTokenAsync(client, "/FMLA/Create"),
            ["Lr.ReasonId"] = "3", ["LeaveRequestTypeId"] = "1", ["Eligibility_StartDate"] = Day(start), ["Eligibility_EndDate"] = Day(end),
            ["ProviderLst"] = "3", ["ProviderDetailsLst[0].ProviderId"] = "3", ["ProviderDetailsLst[0].FirstName"] = "Carlos",
            ["Authorization"] = "true", ["Signature"] = "Maria Lopez", ["DateSigned"] = Day(0), ["Ed.DeptNo"] = "410"
        };
        foreach (var (name, value) in changes)
        {
            // A null value removes the field, so the server receives no value for it rather than
            // an empty one.
            if (value == null) { form.Remove(name); } else { form[name] = value; }
        }
        return await client.PostAsync("/FMLA/Create", new FormUrlEncodedContent(form));
    }

    /// <summary>
    /// Posts a multipart upload for one leave. Each file is a run of zero bytes of the given
    /// length, sent as application/octet-stream. The page text is returned whatever the status
    /// code.
    /// </summary>
    private static async Task<string> UploadAsync(HttpClient client, int leaveId, string fileName, int size, params (string Name, int Size)[] more)
    {
        var content = new MultipartFormDataContent { { new StringContent(leaveId.ToString()), "LeaveId" } };
        // The first file goes ahead of any extras, and entries with a null name are skipped. With
        // a null fileName and no extras, only LeaveId is posted.
        foreach (var (name, length) in new[] { (Name: fileName, Size: size) }.Concat(more).Where(f => f.Name != null))
        {
            var file = new ByteArrayContent(new byte[length]);
            file.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            content.Add(file, "FileAttachments", name);
        }
        var response = await client.PostAsync("/FMLA/EditFMLA", content);
        return Text(await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task DashboardShowsBalancesAndAPagedCaseListWhoseHeadersSortThroughEmpDashboard()
    {
        var client = await SignInAsync("100001");
        var html = await (await client.GetAsync("/FMLA/Index")).Content.ReadAsStringAsync();

        // The column headers link to EmpDashboard with a sort key, which is the action the paging
        // and sorting checks below call.
        Assert.Contains("href=\"/FMLA/EmpDashboard?sort=ReasonName\"", html);
        Assert.Contains("href=\"/FMLA/EmployeeLeaveDetails/1006?applicantName=Maria%20Lopez\"", html);
        Assert.Contains("href=\"/FMLA/EmployeeLeaveCaseHistory/1006\"", html);
        var text = Text(html);
        // Both balances match the time logs checked elsewhere: 480 − 16 = 464 hours, or 464 / 8 =
        // 58 days, and 1040 − 24 = 1016 hours, or 1016 / 8 = 127 days.
        Assert.Contains("03/05/2012 >=1250 464 hours (58 days) 1016 hours (127 days)", text);
        Assert.Contains("Page 1 of 2", text);
        // The case starting 02/03/2025 is on the second page only, so it must be missing from page
        // one.
        Assert.DoesNotContain("02/03/2025", text);

        var page2 = await PageAsync(client, "/FMLA/EmpDashboard?page=2");
        Assert.Contains("1001 01/20/2025 Serious Health Condition of Employee 02/03/2025 03/14/2025 Closed", page2);
        var byStatus = await PageAsync(client, "/FMLA/EmpDashboard?sort=CaseStatus_DESC");
        // Proves " Denied " both appears and comes before " Closed EndDate " under the descending
        // status sort. If the latter were missing, IndexOf would return −1 and the range 0..−1
        // would fail.
        Assert.InRange(byStatus.IndexOf(" Denied "), 0, byStatus.IndexOf(" Closed EndDate "));
    }

    /// <summary>
    /// 100001 has worked at least 1250 hours over the last year and 100002 fewer, so each is shown
    /// in a different band.
    /// </summary>
    [Theory]
    [InlineData("100001", "03/05/2012 >=1250 464 hours")]
    [InlineData("100002", "06/17/2019 <1250 457.5 hours")]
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
        // Every case listed here shows provider details except 1004, the child-care case.
        Assert.Equal(id != 1004, details.Contains("Provider Details"));
    }

    [Fact]
    public async Task TimeLogsSumTheLastYearsFmlAndFmcRowsAndTheHoursWorked()
    {
        var client = await SignInAsync("100001");

        var fml = await PageAsync(client, "/FMLA/Employeeatlog");
        Assert.Contains("FML Time Log", fml);
        Assert.Contains("Leave limit 480 hours Hours used 16.0 hours Balance 464.0 hours", fml);
        // A row dated 10/06/2025 must be left out of the log and its totals.
        Assert.DoesNotContain("10/06/2025", fml);
        Assert.Contains("FMC Time Log", await PageAsync(client, "/FMLA/EmployeeFMCLog"));
        Assert.Contains("Leave limit 1040 hours Hours used 24.0 hours Balance 1016.0 hours", await PageAsync(client, "/FMLA/EmployeeFMCLog"));
        var hours = await PageAsync(client, "/FMLA/EmployeeHoursWorked");
        // Hours worked include the 11/30/2026 row but not 11/29/2025, and the total covers only
        // the rows that are kept.
        Assert.Contains("11/30/2026 REG 144.0", hours);
        Assert.Contains("Total 1802.5 hours", hours);
        Assert.DoesNotContain("11/29/2025", hours);
    }

    [Fact]
    public async Task ProvidersAreSearchedPagedSelectedAndAdded()
    {
        var client = await SignInAsync("100001");

        var modal = await client.GetStringAsync("/FMLA/AddProvider");
        Assert.Contains("id=\"FilterProvider\"", modal);
        // No element in the modal may carry readonly, so the new-provider fields can be typed
        // into.
        Assert.DoesNotContain("readonly", modal);
        Assert.Contains("Page 1 of 2", Text(modal));
        Assert.Contains("Hannah Iverson", await PageAsync(client, "/FMLA/ProviderList?page=2"));
        // The search term "in" with a sort by state must keep Hannah Iverson and drop Alan Brooks.
        var byState = await PageAsync(client, "/FMLA/ProviderList?sort=State&search=in&page=1");
        Assert.Contains("Hannah Iverson", byState);
        Assert.DoesNotContain("Alan Brooks", byState);

        var token = await PortalFixture.AntiForgeryTokenAsync(client, "/FMLA/AddProvider");
        // Choosing listed provider 3 through hdnStrings returns JSON whose data field is the URL
        // of the details fragment.
        var selected = await client.PostAsync("/FMLA/AddProvider", new FormUrlEncodedContent(new Dictionary<string, string> { ["__RequestVerificationToken"] = token, ["hdnStrings"] = "3" }));
        Assert.Equal("{\"test\":true,\"data\":\"/FMLA/ProviderDetails?PopUpLst=3\"}", await selected.Content.ReadAsStringAsync());
        var details = await client.GetStringAsync("/FMLA/ProviderDetails?PopUpLst=3");
        Assert.Contains("<input type=\"hidden\" name=\"ProviderLst\" value=\"3\" />", details);
        Assert.Contains("Carlos Diaz", Text(details));

        // Posting a new provider without a last name returns the form with its validation message
        // instead of JSON.
        var invalid = await client.PostAsync("/FMLA/AddProvider", new FormUrlEncodedContent(new Dictionary<string, string> { ["__RequestVerificationToken"] = token, ["ProviderDetails.FirstName"] = "Nora" }));
        Assert.Contains("Please enter Provider Last Name", Text(await invalid.Content.ReadAsStringAsync()));
        var added = await client.PostAsync("/FMLA/AddProvider", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["__RequestVerificationToken"] = token, ["ProviderDetails.FirstName"] = "Nora", ["ProviderDetails.LastName"] = "Quinn",
            ["ProviderDetails.PhoneNo"] = "(217) 555-0300", ["ProviderDetails.Address"] = "4-B Pine Street", ["ProviderDetails.City"] = "Springfield",
            ["ProviderDetails.State"] = "IL", ["ProviderDetails.Zip"] = "62702"
        }));
        var url = Regex.Match(await added.Content.ReadAsStringAsync(), "\"data\":\"([^\"]+)\"").Groups[1].Value.Replace("\\u0026", "&");
        Assert.Contains("<input type=\"hidden\" name=\"ProviderDetails.LastName\" value=\"Quinn\" />", await client.GetStringAsync(url));
    }

    [Fact]
    public async Task CreateStoresTheCaseMailsTheEmployeeAndRefusesADuplicate()
    {
        var client = await SignInAsync("100001");

        // Starts three days ahead for 100001; the other Create tests use other employees or
        // offsets, so their cases do not collide with this one.
        var created = await CreateAsync(client, 3, 40);
        Assert.Equal("/FMLA", created.Headers.Location.ToString());
        var index = await PageAsync(client, "/FMLA/Index");
        Assert.Contains("Your case has been successfully submitted. Please note that we need to receive medical documentation", index);
        Assert.Contains("Email sent to employee.", index);
        // Finds the new case's four-digit id in the index text by its reason and its start date,
        // Day(3).
        var id = Regex.Match(index, @" (\d{4}) \d\d/\d\d/\d{4} Serious Health Condition of Employee " + Regex.Escape(Day(3))).Groups[1].Value;
        Assert.Contains("Case submitted Maria Lopez", await PageAsync(client, $"/FMLA/EmployeeLeaveCaseHistory/{id}"));
        // Each mail is a file in the outbox folder, and the employee's mail begins with its To
        // line.
        Assert.Contains(Directory.GetFiles(fixture.OutboxFolder).Select(File.ReadAllText), m => m.StartsWith("To: maria.lopez@example.test"));

        // The same post a second time is refused: it returns 200 with the form rather than the
        // redirect.
        var duplicate = await CreateAsync(client, 3, 40);
        Assert.Equal(HttpStatusCode.OK, duplicate.StatusCode);
        Assert.Contains("a duplicate case is not permitted", Text(await duplicate.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task CreateWithANewProviderWarnsOfRegistrationAndNoMailWithoutAnAddress()
    {
        var client = await SignInAsync("100003");

        // Drops all three list-provider fields and fills the new-provider fields instead, so the
        // case is created with a provider that is not yet registered.
        var created = await CreateAsync(client, 5, 30, ("ProviderLst", null), ("ProviderDetailsLst[0].ProviderId", null), ("ProviderDetailsLst[0].FirstName", null),
            ("ProviderDetails.FirstName", "Nora"), ("ProviderDetails.LastName", "Quinn"), ("ProviderDetails.PhoneNo", "(217) 555-0300"),
            ("ProviderDetails.Address", "4 Pine Street"), ("ProviderDetails.City", "Springfield"), ("ProviderDetails.State", "IL"), ("ProviderDetails.Zip", "62702"));
        Assert.Equal(HttpStatusCode.Redirect, created.StatusCode);
        var index = await PageAsync(client, "/FMLA/Index");
        Assert.Contains("the provider you selected needs to register with OHMS", index);
        // Employee 100003 has no mail address, so the confirmation reports that no mail could be
        // sent.
        Assert.Contains("Email not available", index);
    }

    [Theory]
    [InlineData("Please select Reason", "Lr.ReasonId=0")]
    [InlineData("Please select Provider from the list or Add new Provider", "ProviderLst=", "ProviderDetailsLst[0].ProviderId=", "ProviderDetailsLst[0].FirstName=")]
    [InlineData("Please check the Authorization checkbox", "Authorization=false")]
    [InlineData("Date Signed must be Todays Date", "DateSigned=day-1")]
    [InlineData("Please enter Date Signed", "DateSigned=")]
    [InlineData("FMLA Start Date cannot be a past date", "Eligibility_StartDate=day-1")]
    [InlineData("FMLA Start Date cannot be after 2 months from current date", "Eligibility_StartDate=day70", "Eligibility_EndDate=day90")]
    [InlineData("FMLA End Date must be on/after FMLA Start Date", "Eligibility_EndDate=day2")]
    [InlineData("FMLA duration cannot exceed 12 months", "Eligibility_EndDate=day400")]
    [InlineData("Please select Reduced Work Schedule Start date within the requested FMLA duration", "Lr.ReducedWorkEstimateFromDate=day1")]
    [InlineData("Dependent DOB cannot be a future date", "Lr.ReasonId=4", "DependentFirst_Name=Ruth", "DependentLast_Name=Carter", "Relationship=4", "Reason_ImpactDate=day5")]
    [InlineData("Please select one option from Part III", "LeaveRequestTypeId=")]
    public async Task CreateRefusesEachMistakeAndShowsIt(string message, params string[] changes)
    {
        var client = await SignInAsync("100002");

        // Each "name=value" change becomes a field change. An empty value becomes null, which
        // drops the field. "dayN" becomes Day(N), and N may be negative, so "day-1" gives
        // yesterday and "day70" gives seventy days ahead. Any other value is posted as written.
        var response = await CreateAsync(client, 7, 30, changes.Select(c => c.Split('=')).Select(c =>
            (c[0], c[1] == "" ? null : c[1].StartsWith("day") ? Day(int.Parse(c[1][3..])) : c[1])).ToArray());

        // A refused request re-renders the form with status 200 instead of redirecting.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains(message, Text(await response.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task CreateNeedsNoProviderForAPlacement()
    {
        var client = await SignInAsync("100002");

        // Reason 2 with a child-care date and no provider fields is accepted, and the redirect
        // shows it was saved.
        var response = await CreateAsync(client, 9, 50, ("Lr.ReasonId", "2"), ("ChildCareDt", Day(9)), ("ProviderLst", null), ("ProviderDetailsLst[0].ProviderId", null), ("ProviderDetailsLst[0].FirstName", null));

        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.Contains("Placement for Adoption/Foster Care " + Day(9), await PageAsync(client, "/FMLA/Index"));
    }

    [Fact]
    public async Task DocumentsAreUploadedAndDownloadedAndAClosedCaseTakesNoMore()
    {
        var client = await SignInAsync("100002");

        // The upload result lists the case's existing document as well as the new one.
        Assert.Contains("Files Uploaded Successfully. Documents File Uploaded By Uploaded On care-letter.pdf James Carter", await UploadAsync(client, 2002, "scan.pdf", 1000));
        var list = await client.GetStringAsync("/FMLA/EditFMLA?LeaveId=2002&Status=Pending");
        // Takes the download link of the file just uploaded from the edit page's document list.
        var link = Regex.Match(list, "href=\"(/FMLA/ViewFMLACaseAttachment/\\d+\\?leaveId=2002)\">scan.pdf").Groups[1].Value;
        var download = await client.GetAsync(WebUtility.HtmlDecode(link));
        Assert.Equal("application/pdf", download.Content.Headers.ContentType.MediaType);
        Assert.Equal("scan.pdf", download.Content.Headers.ContentDisposition.FileName);
        Assert.Equal(1000, (await download.Content.ReadAsByteArrayAsync()).Length);
        // The same link opened by a different employee returns 404.
        Assert.Equal(HttpStatusCode.NotFound, (await (await SignInAsync("100001")).GetAsync(WebUtility.HtmlDecode(link))).StatusCode);

        var closed = await PageAsync(client, "/FMLA/EditFMLA?LeaveId=2001&Status=Closed%20EndDate");
        Assert.Contains("This case is closed", closed);
        // A closed case shows a notice instead of the upload section.
        Assert.DoesNotContain("Upload Documents", closed);
    }

    [Theory]
    [InlineData("notes.txt", 10, "Only the below file types are allowed")]
    [InlineData("big.pdf", 7048001, "7mb file size limit exceeded")]
    [InlineData("large.jpg", 3000000, "File Upload Error: 2mb file size limit exceeded.")]
    [InlineData("large.jpg", 3000000, "File Upload Error: 2mb file size limit exceeded.", "small.pdf")]
    [InlineData(null, 0, "Please choose file to upload.")]
    public async Task UploadsAreCheckedBeforeAndByTheBackEnd(string fileName, int size, string message, string after = null)
    {
        var client = await SignInAsync("100001");

        // The optional second file is 10 bytes, so only the first file's type or size can be
        // refused.
        var page = await UploadAsync(client, 1006, fileName, size, after == null ? new (string, int)[0] : new[] { (after, 10) });

        Assert.Contains(message, page);
        // After every copy of the message is cut out, the rejected file's name must not appear
        // anywhere, so the file is not listed as uploaded.
        Assert.DoesNotContain(fileName ?? message, page.Replace(message, ""));
    }

    [Fact]
    public async Task IndexCreateShowsTheCaseRecordForm()
    {
        var client = await SignInAsync("100001");

        Assert.Contains("FMLA Case Record JALLETEC-EIN Name Date of Birth", await PageAsync(client, "/FMLA/IndexCreate"));
    }
}

/*
 * Tests for the H&A absence pages, run in two ways. Most tests send requests through the shared
 * portal fixture. Create calls HAController.CreateHALeave directly over a FakeBackend that answers
 * the employee-details request with a service date and every other request with an availability
 * result carrying a chosen status code. Leave dates come from Monday, so every range falls on
 * future weekdays within one calendar year. Mail checks read the files the portal writes to the
 * fixture's outbox folder. Several tests change the shared seed data, such as cancelling absences
 * or adding new ones.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using CYRODOR.OHMS.Domain.Common;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Employee.Controllers;
using CYRODOR.OHMS.Employee.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using OHMS.Employee.Interface;

namespace CYRODOR.OHMS.Tests;

/// <summary>
/// H&amp;A absences (seed: 3 of 100001, in review, attachment 1; 7 of 100002, submitted). 100001 has
/// sick leave left, 100002 none; both are past six months of service.
/// </summary>
public class HATests : IClassFixture<PortalFixture>
{
    /// <summary>
    /// Shared by every test in the class, so absences created or cancelled by one test remain for
    /// the tests that follow.
    /// </summary>
    private readonly PortalFixture fixture;

    public HATests(PortalFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// A Monday some weeks ahead whose week and next Monday fall in its year (H&amp;A stays within one).
    /// </summary>
    private static DateTime Monday(int weeks)
    {
        // (8 − day of week) % 7 gives the days to the next Monday, or 0 on a Monday. On a
        // Wednesday (3) that is 5, on a Sunday (0) it is 1, and on a Monday 7 % 7 = 0 gives today.
        // Whole weeks are then added.
        var monday = DateTime.Today.AddDays(7 * weeks + (8 - (int)DateTime.Today.DayOfWeek) % 7);
        // If the following Monday falls in the next year, the date moves one week later. A Monday
        // on Dec 28 becomes Jan 4, whose following Monday, Jan 11, is in the same year.
        return monday.AddDays(7).Year == monday.Year ? monday : monday.AddDays(7);
    }

    private static string D(DateTime date) => date.ToString("MM/dd/yyyy");

    /// <summary>
    /// The outbox folder may not exist until the first mail is written, so an empty sequence is
    /// returned until then.
    /// </summary>
    private IEnumerable<string> Mails() =>
        Directory.Exists(fixture.OutboxFolder) ? Directory.GetFiles(fixture.OutboxFolder).Select(File.ReadAllText) : Enumerable.Empty<string>();

    /// <summary>
    /// Builds a multipart form with each field as a string part, in the given order.
    /// </summary>
    private static MultipartFormDataContent Form(params (string Name, string Value)[] fields)
    {
        var form = new MultipartFormDataContent();
        foreach (var (name, value) in fields)
        {
            form.Add(new StringContent(value), name);
        }
        return form;
    }

    private static MultipartFormDataContent WithFile(MultipartFormDataContent form, string name)
    {
        // The bytes start with the PDF signature and the part is labeled application/pdf, so the
        // upload passes as a PDF.
        var file = new ByteArrayContent("%PDF-1.1 claim"u8.ToArray());
        file.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
        form.Add(file, "FileAttachments", name);
        return form;
    }

    private static async Task<string> Html(Task<HttpResponseMessage> request) => await (await request).Content.ReadAsStringAsync();

    /// <summary>
    /// Takes the highest absence id linked from the list as the newest one. Max throws if the list
    /// has no ShowAbsenceDetails links.
    /// </summary>
    private static int NewId(string list) => Regex.Matches(list, @"ShowAbsenceDetails/(\d+)").Select(m => int.Parse(m.Groups[1].Value)).Max();

    /// <summary>
    /// CreateHALeave posted for 100001 with the given service date, over a back end that answers the
    /// availability check with the code.
    /// </summary>
    private static async Task<(string View, string Errors, string Message)> Create(DateTime start, DateTime end, int code = 200, DateTime? served = null)
    {
        // The employee-details answer defaults to a service date of 03/05/2012, well past six
        // months. Every other request receives the given status code and one 8-hour H&A row
        // starting on the requested day.
        var controller = FakeBackend.SignedIn(new HAController(new ConfigurationBuilder().Build(), new ApiMethods(new FakeBackend(path => path.Contains("employeedetails")
            ? new EmployeeDetail { ServDate = served ?? new DateTime(2012, 3, 5) }
            : new ValidationResponse { StatusCode = code, StatusDescription = "Said by the back end", ValidateLeaveResponseTable = new[] { new ValidateLeaveResponse { LeaveStartDate = start, LeaveDescription = "H&A", AbsenceHours = 8 } } })), null, null));
        // The cast expects a view; a redirect result would throw here.
        var result = (ViewResult)await controller.CreateHALeave(new HALRequestViewModel { StartDate = start, EndDate = end });
        // The errors are joined with " | " and come out empty when the model has none. The message
        // is read from ViewBag.Msg.
        return (result.ViewName, string.Join(" | ", FakeBackend.Errors(controller)), (string)controller.ViewBag.Msg);
    }

    [Fact]
    public async Task IndexShowsTheHoursTheServiceDateAndTheHAAbsencesPaged()
    {
        var client = await fixture.SignInAsync("100001");

        var index = await client.GetStringAsync("/HA/Index");
        var paged = await client.GetStringAsync("/HA/IndexPaged?sort=&page=1");

        Assert.Contains("H&amp;A hours: <strong>520.0</strong>", index);
        Assert.Contains("Service date: <strong>03/05/2012</strong>", index);
        Assert.Contains("href=\"/HA/CreateHALeave\"", index);
        Assert.Contains("/HA/ShowAbsenceDetails/3?workflowId=1", index);
        // Absence 5 must not appear on 100001's list.
        Assert.DoesNotContain("ShowAbsenceDetails/5", index);
        Assert.Contains("/HA/EditHALeave/3?workflowId=1", paged);
        // IndexPaged returns only the list fragment, without the page layout.
        Assert.DoesNotContain("<html", paged);
    }

    [Fact]
    public async Task DetailsHistoryCancelAndAskToCancel()
    {
        var maria = await fixture.SignInAsync("100001");
        var james = await fixture.SignInAsync("100002");

        var details = await maria.GetStringAsync("/HA/ShowAbsenceDetails/3?workflowId=1");
        var history = await maria.GetStringAsync("/HA/ShowAbsenceHistory/3");
        var mariaToken = PortalFixture.Form(("__RequestVerificationToken", await PortalFixture.AntiForgeryTokenAsync(maria, "/HA/Index")));
        var jamesToken = PortalFixture.Form(("__RequestVerificationToken", await PortalFixture.AntiForgeryTokenAsync(james, "/HA/Index")));
        // The refusals are checked first, while absences 3 and 7 are still unchanged. A GET on the
        // cancel action is rejected with 405.
        var byLink = await james.GetAsync("/HA/CancelAbsenceRequest/7?type=4&ein=100002");
        // Each employee tries the other one's absence, and both attempts get 404.
        var byOther = await james.PostAsync("/HA/CancelAbsenceRequest/3?type=4&ein=100002", jamesToken);
        var askByOther = await maria.PostAsync("/HA/SendCancelAbsenceRequest/7", mariaToken);
        var asked = await maria.PostAsync("/HA/SendCancelAbsenceRequest/3", mariaToken);
        // Redirects are not followed, so the Location is requested by hand to read the message
        // shown after the request.
        var afterAsk = await maria.GetStringAsync(asked.Headers.Location.ToString());
        var cancelled = await james.PostAsync("/HA/CancelAbsenceRequest/7?type=4&ein=100002", jamesToken);
        var afterCancel = await james.GetStringAsync(cancelled.Headers.Location.ToString());

        Assert.Contains("Knee surgery and recovery.", details);
        Assert.Contains("href=\"/HA/ViewCaseAttachment/1\">physician-statement.pdf</a>", details);
        Assert.Contains("<td>In Review</td><td>Dana Reed</td>", history);
        Assert.Equal(HttpStatusCode.MethodNotAllowed, byLink.StatusCode);
        Assert.Equal((HttpStatusCode.NotFound, HttpStatusCode.NotFound), (byOther.StatusCode, askByOther.StatusCode));
        Assert.Equal("/HA", asked.Headers.Location.ToString());
        Assert.Contains("Cancel Request Sent to Admin.", afterAsk);
        Assert.Contains("<td>Cancel Requested</td>", afterAsk);
        Assert.Contains("H&amp;A Request Cancelled. Email Sent.", afterCancel);
        Assert.Contains("<td>Cancelled</td>", afterCancel);
        // The cancellation mail goes to both the employee and the H&A address.
        Assert.Contains(Mails(), m => m.StartsWith("To: james.carter@example.test, ha@example.test") && m.Contains("H&A absence 7 cancelled"));
    }

    [Fact]
    public async Task HAAbsenceIsCheckedThenClaimedWithAFileAndMailed()
    {
        var client = await fixture.SignInAsync("100002");
        var (start, end) = (Monday(3), Monday(3).AddDays(4));
        (string, string)[] dates = { ("ApplicationGroupId", "4"), ("StartDate", D(start)), ("EndDate", D(end)), ("IsWorkFlow", "True") };

        // The first step posts only the dates and gets the check-and-submit page back.
        var step2 = await Html(client.PostAsync("/HA/CreateHALeave", new FormUrlEncodedContent(new Dictionary<string, string> { ["StartDate"] = D(start), ["EndDate"] = D(end) })));
        // A range from Monday to the following Monday spans a weekend; the test checks the Days
        // off row of the resulting table.
        var overWeekend = await Html(client.PostAsync("/HA/CreateHALeave", new FormUrlEncodedContent(new Dictionary<string, string> { ["StartDate"] = D(start), ["EndDate"] = D(start.AddDays(7)) })));
        // The second step without notes or certification returns both required-field messages.
        var incomplete = await Html(client.PostAsync("/HA/CreateHALeave_2", Form(dates)));
        var saved = await client.PostAsync("/HA/CreateHALeave_2", WithFile(Form(dates.Append(("EmployeeNotes", "Broken wrist")).Append(("IsEmployeeCertify", "true")).ToArray()), "claim.pdf"));
        var list = await client.GetStringAsync("/HA/Index");
        var details = await client.GetStringAsync($"/HA/ShowAbsenceDetails/{NewId(list)}");

        Assert.Contains("New H&amp;A Absence: check and submit", step2);
        // Documentation is due seven days after the end date.
        Assert.Contains($"attach the documentation by {D(end.AddDays(7))}", step2);
        Assert.Contains($"Documentation due by <strong>{D(end.AddDays(7))}</strong>", step2);
        Assert.Contains("<td>H&amp;A</td>", step2);
        Assert.Matches(@"<td>Days off</td>\s*<td>[\d/ -]+</td>\s*<td>16</td>", overWeekend);
        Assert.Contains("Leave Description is required", incomplete);
        Assert.Contains("Please check this box", incomplete);
        Assert.Equal("/HA", saved.Headers.Location.ToString());
        Assert.Contains("H&amp;A Leave has been submitted and sent to admin review. Email Sent.", list);
        Assert.Contains("Broken wrist", details);
        Assert.Contains(">claim.pdf</a>", details);
        Assert.Contains(Mails(), m => m.Contains($"H&A absence {NewId(list)} submitted") && m.Contains($"Start: {start:MM/dd/yyyy}"));
    }

    [Fact]
    public async Task EditChecksTheNewEndDateThenSavesItAndMailsTheChange()
    {
        var client = await fixture.SignInAsync("100002");
        var (start, end) = (Monday(5), Monday(5).AddDays(4));
        // Creates the absence to edit, Monday to Friday five weeks ahead; the response is not
        // checked.
        await client.PostAsync("/HA/CreateHALeave_2", Form(("StartDate", D(start)), ("EndDate", D(end)), ("EmployeeNotes", "Flu"), ("IsEmployeeCertify", "true")));
        var id = NewId(await client.GetStringAsync("/HA/Index"));
        (string, string)[] edit = { ("AbsenceRequestId", id.ToString()), ("IsEdit", "true"), ("PreviousEndDate", D(end)), ("StartDate", D(start)), ("EndDate", D(end.AddDays(3))), ("EmployeeNotes", "Flu") };

        var form = await client.GetStringAsync($"/HA/EditHALeave/{id}?workflowId=0");
        // With IsValidationSuccess false the post only runs the availability check. The page it
        // returns carries IsValidationSuccess as true, so the next post saves.
        var check = await Html(client.PostAsync("/HA/EditHALeave", Form(edit.Append(("IsValidationSuccess", "false")).ToArray())));
        var saved = await client.PostAsync("/HA/EditHALeave", Form(edit.Append(("IsValidationSuccess", "true")).Append(("IsEmployeeCertify", "true")).ToArray()));
        var list = await client.GetStringAsync("/HA/Index");

        Assert.Contains($"name=\"EndDate\" value=\"{D(end)}\"", form);
        Assert.Contains("Check availability", form);
        Assert.Contains("name=\"IsValidationSuccess\" value=\"true\"", check);
        Assert.Contains($"{end.AddDays(3):MM/dd} - {end.AddDays(3):MM/dd}", check);
        // The due date follows the new end date: end + 3 + 7 = end + 10 days.
        Assert.Contains($"Documentation due by <strong>{D(end.AddDays(10))}</strong>", check);
        Assert.Equal("/HA", saved.Headers.Location.ToString());
        Assert.Contains("H&amp;A Leave Updated Successfully. Email Sent.", list);
        Assert.Contains($"<td>{D(end.AddDays(3))}</td>", list);
        Assert.Contains(Mails(), m => m.Contains($"H&A absence {id} changed") && m.Contains($"Previous end: {end:MM/dd/yyyy}"));
    }

    [Fact]
    public async Task AttachmentDownloads()
    {
        var client = await fixture.SignInAsync("100001");

        var download = await client.GetAsync("/HA/ViewCaseAttachment/1");
        var byOther = await (await fixture.SignInAsync("100002")).GetAsync("/HA/ViewCaseAttachment/1");

        Assert.Equal("application/pdf", download.Content.Headers.ContentType.MediaType);
        Assert.Equal("physician-statement.pdf", download.Content.Headers.ContentDisposition.FileName);
        Assert.StartsWith("%PDF", await download.Content.ReadAsStringAsync());
        // Another employee asking for this attachment is redirected to /Absence.
        Assert.Equal("/Absence", byOther.Headers.Location.ToString());
    }

    [Fact]
    public async Task FirstLevelValidationsRefuseBadDatesShortServiceLongAndTwoYearAbsences()
    {
        var start = Monday(2);

        Assert.Equal("You cannot apply leave for a past date", (await Create(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(3))).Errors);
        // Three months and one day ahead is just past the three-month limit.
        Assert.Equal("You cannot schedule an absence more than 3 months in the future", (await Create(DateTime.Today.AddMonths(3).AddDays(1), DateTime.Today.AddMonths(3).AddDays(1))).Errors);
        Assert.Equal("End Date cannot be past start date", (await Create(start, start.AddDays(-1))).Errors);
        // A service date five months back is short of the six months H&A requires.
        Assert.Equal("H&A insurance is available only after six months of service.", (await Create(start, start.AddDays(4), served: DateTime.Today.AddMonths(-5))).Errors);
        Assert.Contains("H&A duration cannot span for more than 26 weeks.", (await Create(start, start.AddDays(183))).Errors);
        // Ending on Jan 4 of the next year crosses the calendar year.
        Assert.Contains("H&A can be created within a calender year only.", (await Create(start, new DateTime(start.Year + 1, 1, 4))).Errors);
        var accepted = await Create(start, start.AddDays(4));
        Assert.Equal("CreateHALeave_2", accepted.View);
        Assert.Equal("", accepted.Errors);
    }

    [Fact]
    public async Task EachAvailabilityCodeIsHandled()
    {
        var later = Monday(2);
        const string exhausted = "Sick Leave must be exhausted to be eligible for H&A insurance.";
        const string tooShort = "This leave does not qualify for Health and Accident insurance because the absence you are requesting is less than 3 consecutive days of missed work.";

        // A two-day absence with code 100 is refused as too short. Code 140 adds the sick-leave
        // error to that refusal.
        var shortAbsence = await Create(later, later.AddDays(1), 100);
        var shortWithSickLeft = await Create(later, later.AddDays(1), 140);
        // Code 110 on a start date two weeks out moves on to the second step with a notice. The
        // same code with a start of today stays on the first step with an error.
        var sickLater = await Create(later, later.AddDays(4), 110);
        var sickNow = await Create(DateTime.Today, DateTime.Today.AddDays(4), 110);
        var success = await Create(later, later.AddDays(4), 200);
        // Code 300 keeps the first step and shows the back end's own description as the error.
        var refused = await Create(later, later.AddDays(4), 300);

        Assert.Equal("CreateHALeave", shortAbsence.View);
        Assert.Equal(tooShort, shortAbsence.Errors);
        Assert.Equal("CreateHALeave", shortWithSickLeft.View);
        Assert.Equal(exhausted + " | " + tooShort, shortWithSickLeft.Errors);
        Assert.Equal("CreateHALeave_2", sickLater.View);
        Assert.Equal("", sickLater.Errors);
        Assert.Equal("Sick Leave must be exhausted before the start of the H&A case to be eligible for H&A insurance.", sickLater.Message);
        Assert.Equal("CreateHALeave", sickNow.View);
        Assert.Equal(exhausted, sickNow.Errors);
        Assert.Equal("CreateHALeave_2", success.View);
        Assert.Equal("", success.Errors);
        Assert.Equal("CreateHALeave", refused.View);
        Assert.Equal("Said by the back end", refused.Errors);
    }
}

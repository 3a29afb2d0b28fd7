/*
 * Drives the notification pages as signed-in employee 100001 over HTTP and checks the returned
 * HTML, JSON and status codes against the seeded messages. All tests in the class share one
 * fixture, so messages read or created by one test stay changed for the next. For that reason the
 * assertions compare the unread count before and after a step, take only the last two sent ids, or
 * look for the single mail holding a given text. Helpers pull unread counts, ids and action links
 * out of the HTML with regular expressions, and Form builds the multipart post that Create reads.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Microsoft.Extensions.DependencyInjection;
using OHMS.Employee.Interface;

namespace CYRODOR.OHMS.Tests;

/// <summary>
/// Notifications of employee 100001 (seed: received 7..3 on page 1, 2 and 1 on page 2, unread
/// 7, 6, 5 and 3; sent 9 and 8; attachment 1 on message 5).
/// </summary>
public class NotificationTests : IClassFixture<PortalFixture>
{
    /// <summary>
    /// Shared by every test in the class, so state changed through the portal, such as read flags,
    /// new messages and outbox mails, carries over between tests.
    /// </summary>
    private readonly PortalFixture fixture;

    public NotificationTests(PortalFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// Each outbox file is read as one mail text. Before any mail is written the folder may not
    /// exist, and Directory.GetFiles would then throw, so an empty sequence is returned instead.
    /// </summary>
    private IEnumerable<string> Mails() =>
        Directory.Exists(fixture.OutboxFolder) ? Directory.GetFiles(fixture.OutboxFolder).Select(File.ReadAllText) : Enumerable.Empty<string>();

    /// <summary>
    /// Takes the digits before the first "unread" in the received list, so "4 unread" gives 4. It
    /// throws if the page has no such text.
    /// </summary>
    private static int Unread(string received) => int.Parse(Regex.Match(received, @"(\d+) unread").Groups[1].Value);

    /// <summary>
    /// Ids come back in page order with duplicates kept. An exact comparison such as 7, 6, 5, 4, 3
    /// therefore holds only when each row carries exactly one NotificationId link.
    /// </summary>
    private static string[] Ids(string list) => Regex.Matches(list, @"NotificationId=(\d+)").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// The href of the list's (or dialog's) link to the action for the message.
    /// </summary>
    private static string Link(string html, string action, int id) =>
        WebUtility.HtmlDecode(Regex.Match(html, $"href=\"(/Notification/{action}\\?NotificationId={id}&[^\"]*)\"").Groups[1].Value);

    /// <summary>
    /// The body carries the anti-forgery token, the application as LeaveTypeId, a fixed subject,
    /// the message, and one part named NotificationFile for each (name, size) pair. An empty
    /// leaveTypeId or message is still sent, as an empty field.
    /// </summary>
    private static MultipartFormDataContent Form(string token, string leaveTypeId, string message, params (string Name, int Size)[] files)
    {
        var form = new MultipartFormDataContent
        {
            { new StringContent(token), "__RequestVerificationToken" },
            { new StringContent(leaveTypeId), "LeaveTypeId" },
            { new StringContent("Question"), "Notification.Subject" },
            { new StringContent(message), "Notification.Message" }
        };
        foreach (var (name, size) in files)
        {
            // The part holds zero bytes of the given length, so ("note.pdf", 10) gives a 10-byte
            // file.
            var file = new ByteArrayContent(new byte[size]);
            file.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            // The third argument becomes the part's file name in its Content-Disposition.
            form.Add(file, "NotificationFile", name);
        }
        return form;
    }

    /// <summary>
    /// The received and sent lists are not in this page itself; data-list attributes name the
    /// EmpReceived and EmpReplied actions that supply them.
    /// </summary>
    [Fact]
    public async Task IndexShowsTheApplicationFilterTheListsAndTheNewMessageButton()
    {
        var client = await fixture.SignInAsync("100001");

        var html = await client.GetStringAsync("/Notification/Index");

        Assert.Contains("<option value=\"0\">All</option>", html);
        Assert.Contains("<option value=\"2\">FMLA</option>", html);
        Assert.Contains("data-list=\"/Notification/EmpReceived\"", html);
        Assert.Contains("data-list=\"/Notification/EmpReplied\"", html);
        Assert.Contains("href=\"/Notification/CreateNew\"", html);
    }

    [Fact]
    public async Task ListsArePagedFilteredByApplicationAndSplitIntoReceivedAndSent()
    {
        var client = await fixture.SignInAsync("100001");

        var page1 = await client.GetStringAsync("/Notification/EmpReceived");
        // groupId 0 is the All option, so page 2 here is the second page of the unfiltered list.
        var page2 = await client.GetStringAsync("/Notification/EmpReceived?page=2&groupId=0");
        var sick = await client.GetStringAsync("/Notification/EmpReceived?groupId=1");
        var sent = await client.GetStringAsync("/Notification/EmpReplied");
        var fmla = await client.GetStringAsync("/Notification/EmpReplied?groupId=2");

        // The first page holds five ids, so the seven received messages span two pages and the
        // second page holds 2 and 1.
        Assert.Equal(new[] { "7", "6", "5", "4", "3" }, Ids(page1));
        Assert.Contains("Page 1 of 2", page1);
        Assert.Contains("href=\"/Notification/EmpReceived?page=2\"", page1);
        Assert.Equal(new[] { "2", "1" }, Ids(page2));
        // Filtering by application 1 keeps only the received messages filed under Sick Leave.
        Assert.Equal(new[] { "6", "4", "2" }, Ids(sick));
        Assert.Contains("<td class=\"device-hide\">Sick Leave</td>", sick);
        // Messages created by other tests in this class may be listed before 9 and 8, so only the
        // last two ids are compared.
        Assert.Equal(new[] { "9", "8" }, Ids(sent).TakeLast(2));
        Assert.Equal(new[] { "8" }, Ids(fmla));
    }

    [Fact]
    public async Task ReadingFromTheInboxMarksReadAndShowsTheAttachmentsFromSentItDoesNot()
    {
        var client = await fixture.SignInAsync("100001");
        var inbox = await client.GetStringAsync("/Notification/EmpReceived");
        var before = Unread(inbox);

        // Rewriting the link to DetailsNoUpdate keeps the same query but opens message 3 without
        // marking it read, so the unread count must stay the same.
        var unchanged = await client.GetStringAsync(Link(inbox, "Details", 3).Replace("/Details?", "/DetailsNoUpdate?"));
        Assert.Equal(before, Unread(await client.GetStringAsync("/Notification/EmpReceived")));
        // Message 5 is unread in the seed, and the plain Details link marks it read, so a count of
        // 4 drops to 3.
        var details = await client.GetStringAsync(Link(inbox, "Details", 5));
        Assert.Equal(before - 1, Unread(await client.GetStringAsync("/Notification/EmpReceived")));

        Assert.Contains("Personal day approved", unchanged);
        // A message opened without updating offers the CreateSent reply, while the one opened
        // through Details offers CreateInbox.
        Assert.Contains("/Notification/CreateSent?NotificationId=3&", unchanged);
        Assert.Contains("Please have your provider complete the attached certification form", details);
        Assert.Contains("<a href=\"/Notification/ViewCaseAttachment?notiAttachmentId=1\">FMLA certification.pdf</a>", details);
        Assert.Contains("/Notification/CreateInbox?NotificationId=5&", details);
        // A Details request without a NotificationId is answered with 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/Notification/Details?Subject=none")).StatusCode);
    }

    [Fact]
    public async Task CreateSendsTheMessageWithItsFileAndItAppearsUnderSent()
    {
        var client = await fixture.SignInAsync("100001");
        var dialog = await client.GetStringAsync("/Notification/CreateNew");
        // The application select starts with an empty placeholder option, and the Days off
        // application is not offered.
        Assert.Contains("<option value=\"\">- Please Select -</option>", dialog);
        Assert.DoesNotContain("Days off", dialog);
        // This call also adds the matching anti-forgery cookie to the client; the token and the
        // cookie must come from the same response for the post to pass.
        var token = await PortalFixture.AntiForgeryTokenAsync(client, "/Notification/CreateNew");

        var response = await client.PostAsync("/Notification/Create", Form(token, "3", "Can I move my personal day?", ("note.pdf", 10)));

        // Success comes back as JSON naming the page to go to, not as a redirect.
        Assert.Equal("{\"success\":true,\"urlAction\":\"/Notification\"}", await response.Content.ReadAsStringAsync());
        var sent = await client.GetStringAsync("/Notification/EmpReplied");
        // The newest sent row's DetailsNoUpdate link carries the text in its Message query value,
        // which is URL-decoded before it is compared.
        Assert.Equal("Can I move my personal day?", WebUtility.UrlDecode(Regex.Match(Link(sent, "DetailsNoUpdate", int.Parse(Ids(sent)[0])), "Message=([^&]*)").Groups[1].Value));
        // Exactly one outbox mail may hold this text. It must begin with a To line for application
        // 3's address and must name the attached file.
        var mail = Assert.Single(Mails(), m => m.Contains("Can I move my personal day?"));
        Assert.StartsWith("To: personal@example.test", mail);
        Assert.Contains("Attachments: note.pdf", mail);
        // The success message is shown on the next Index load.
        Assert.Contains("Notification has been created and send successfully", await client.GetStringAsync("/Notification/Index"));
    }

    [Fact]
    public async Task CreateRefusesAMissingApplicationOrMessageAndBadOrLargeFilesInTheForm()
    {
        var client = await fixture.SignInAsync("100001");
        var token = await PortalFixture.AntiForgeryTokenAsync(client, "/Notification/CreateNew");

        // Both required fields are empty, so both errors come back in one response.
        var empty = await (await client.PostAsync("/Notification/Create", Form(token, "", ""))).Content.ReadAsStringAsync();
        var badType = await (await client.PostAsync("/Notification/Create", Form(token, "1", "Hello", ("notes.txt", 10)))).Content.ReadAsStringAsync();
        // The file is sized only to trip the size check; its type passes.
        var tooLarge = await (await client.PostAsync("/Notification/Create", Form(token, "1", "Hello", ("scan.jpg", 7048001)))).Content.ReadAsStringAsync();
        // Application 99 ends in a 400 status rather than the form being shown again.
        var refusedByBackEnd = await client.PostAsync("/Notification/Create", Form(token, "99", "Hello"));

        Assert.Contains("The Application Name is required", empty);
        Assert.Contains("Message is  required", empty);
        Assert.Contains("Only the below file types are allowed. .pdf, .doc, .docx, .jpg", badType);
        // The form shown again keeps the chosen application selected.
        Assert.Contains("<option selected=\"selected\" value=\"1\">Sick Leave</option>", badType);
        Assert.Contains("File size must not exceed 7MB", tooLarge);
        Assert.Equal(HttpStatusCode.BadRequest, refusedByBackEnd.StatusCode);
        // Each refused post gets the form HTML back instead of the success JSON.
        Assert.All(new[] { empty, badType, tooLarge }, html => Assert.Contains("<form method=\"post\" enctype=\"multipart/form-data\" action=\"/Notification/Create\">", html));
        // The refused posts that carry a message use Hello, and none of them may have produced a
        // mail.
        Assert.DoesNotContain(Mails(), m => m.Contains("Hello"));
    }

    [Fact]
    public async Task ReplyQuotesTheMessageMarksItReadAndSendsThePreviousNotificationId()
    {
        var client = await fixture.SignInAsync("100001");
        var inbox = await client.GetStringAsync("/Notification/EmpReceived");
        var before = Unread(inbox);

        // Opening the reply form for unread message 6 counts as reading it, so the unread count
        // drops by one.
        var reply = await client.GetStringAsync(Link(inbox, "Details", 6).Replace("/Details?", "/CreateInbox?"));
        Assert.Equal(before - 1, Unread(await client.GetStringAsync("/Notification/EmpReceived")));
        // The sent list's link for message 9 is rewritten to CreateSent, the reply form for a sent
        // message.
        var again = await client.GetStringAsync(Link(await client.GetStringAsync("/Notification/EmpReplied"), "DetailsNoUpdate", 9).Replace("/DetailsNoUpdate?", "/CreateSent?"));

        Assert.Contains("name=\"NotificationStringValue\" type=\"hidden\" value=\"6\"", reply);
        Assert.Contains("name=\"Sender\" type=\"hidden\" value=\"sickleave@example.test\"", reply);
        Assert.Contains("<option selected=\"selected\" value=\"1\">Sick Leave</option>", reply);
        // The quote is HTML-encoded, so its line breaks show as &#xA;, and the final dot is
        // escaped for the regex.
        Assert.Matches(@"----------Below message received on  , 11/17/2026 09:20:00 ,&#xA; ------------------- &#xA; We received your sick leave request for 11/16 to 11/18\.", reply);
        // A reply started from a sent message leaves the previous id empty but still quotes the
        // earlier text.
        Assert.Contains("name=\"NotificationStringValue\" type=\"hidden\" value=\"\"", again);
        Assert.Contains("My sick day of 10/27 is missing from my pay stub.", again);

        var token = await PortalFixture.AntiForgeryTokenAsync(client, "/Notification/CreateNew");
        var form = Form(token, "1", "Here is the note.");
        // Sender and NotificationStringValue are added by hand, as the hidden fields of the reply
        // form would be.
        form.Add(new StringContent("sickleave@example.test"), "Sender");
        form.Add(new StringContent("6"), "NotificationStringValue");
        Assert.Contains("\"success\":true", await (await client.PostAsync("/Notification/Create", form)).Content.ReadAsStringAsync());
        // The stored record is read back through the portal's ApiMethods in a fresh scope. The
        // string field must arrive as PreviousNotificationId 6, and the sender as Receiver.
        using var scope = fixture.Portal.Services.CreateScope();
        var sent = await scope.ServiceProvider.GetRequiredService<ApiMethods>().GetPagedNotificationsAsync("createddate_desc", false, 10, 1, null, "100001");
        var stored = sent.NotificationList.Single(n => n.Message == "Here is the note.");
        Assert.Equal(6, stored.PreviousNotificationId);
        Assert.Equal("sickleave@example.test", stored.Receiver);
    }

    [Fact]
    public async Task ViewCaseAttachmentDownloadsTheFileWithItsNameAndType()
    {
        // Attachment 1 belongs to message 5 in the seed. It downloads with its stored file name
        // and PDF type, and the body starts with a PDF header.
        var client = await fixture.SignInAsync("100001");

        var response = await client.GetAsync("/Notification/ViewCaseAttachment?notiAttachmentId=1");

        Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
        Assert.Equal("attachment; filename=\"FMLA certification.pdf\"", response.Content.Headers.ContentDisposition.ToString());
        Assert.StartsWith("%PDF-1.4", await response.Content.ReadAsStringAsync());
    }
}

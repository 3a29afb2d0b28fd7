// Part of the back-end stand-in: the API endpoints of the portal's Notification jobs, over the
// messages of Data/notifications.json (each with its attachments) kept in memory.
using CYRODOR.OHMS.Domain.Entities;

namespace OHMS.Backend;

public static class NotificationApi
{
    public static void Map(WebApplication app, Store store, Outbox outbox)
    {
        var notifications = store.Load<List<Notification>>("notifications.json");
        var attachments = notifications.SelectMany(n => n.NotificationDocumentList ?? new()).ToList();
        notifications.ForEach(n => n.NotificationDocumentList = null);
        var notification = Api.Area(app, "WebAPINotificationController");

        notification.MapGet("emaildistributions", () => store.ApplicationGroups.Where(g => g.IsDisplayUI));

        // Received: addressed to the employee by someone else; sent: sent by the employee.
        notification.MapGet("employeenotifications", (HttpResponse response, string userId, string sort, int? page, bool isInbox, int? pageSize, string groupId) =>
        {
            var group = int.TryParse(groupId, out var id) ? id : 0;
            lock (store.Gate)
            {
                var rows = notifications.Where(n => isInbox ? n.Receiver == userId && n.Sender != userId : n.Sender == userId)
                    .Where(n => group == 0 || n.ApplicationGroupId == group);
                return Api.Page(response, Api.Sort(rows, string.IsNullOrEmpty(sort) ? "createddate_desc" : sort), page ?? 1, pageSize ?? 10);
            }
        });

        notification.MapPost("sendnotification", (Notification sent) =>
        {
            var group = store.ApplicationGroup(sent.ApplicationGroupId);
            if (group == null || string.IsNullOrEmpty(sent.Message))
            {
                return Results.BadRequest("An application and a message are required.");
            }
            lock (store.Gate)
            {
                sent.NotificationId = notifications.Max(n => n.NotificationId) + 1;
                sent.IsRead = false;
                sent.NotificationFile = null;
                foreach (var file in sent.NotificationDocumentList ?? new())
                {
                    file.NotificationAttachmentId = attachments.Select(a => a.NotificationAttachmentId).DefaultIfEmpty().Max() + 1;
                    file.NotificationId = sent.NotificationId;
                    attachments.Add(file);
                }
                var files = string.Join(", ", (sent.NotificationDocumentList ?? new()).Select(f => f.FileName));
                sent.NotificationDocumentList = null;
                notifications.Add(sent);
                outbox.Record(group.ApplicationGroupEmail, sent.Subject, $"From: {sent.Sender}\n\n{sent.Message}\n\nAttachments: {files}");
            }
            return Results.Ok(sent.NotificationId);
        });

        notification.MapGet("NotificationAttachment", (int notificationId) =>
        {
            lock (store.Gate)
            {
                return attachments.Where(a => a.NotificationId == notificationId)
                    .Select(a => new NotificationAttachment
                    {
                        NotificationAttachmentId = a.NotificationAttachmentId,
                        NotificationId = a.NotificationId,
                        FileName = a.FileName,
                        DocStatus = a.DocStatus,
                        CreatedBy = a.CreatedBy,
                        CreatedDate = a.CreatedDate
                    })
                    .ToList();
            }
        });

        notification.MapGet("retriveattachment", (int caseAttachmentId) =>
        {
            lock (store.Gate)
            {
                var attachment = attachments.FirstOrDefault(a => a.NotificationAttachmentId == caseAttachmentId);
                return attachment == null ? Results.NotFound() : Results.Ok(attachment);
            }
        });

        notification.MapPost("UpdateNotification", (Notification read) =>
        {
            lock (store.Gate)
            {
                var stored = notifications.FirstOrDefault(n => n.NotificationId == read.NotificationId);
                if (stored == null)
                {
                    return Results.NotFound();
                }
                stored.IsRead = true;
                stored.ModifiedDate = DateTime.Now;
                return Results.Ok();
            }
        });
    }
}

// Part of the back-end stand-in: the API endpoints of the portal's Notification jobs.
namespace OHMS.Backend;

public static class NotificationApi
{
    public static void Map(WebApplication app, Store store, Outbox outbox)
    {
    }
}

// Part of the back-end stand-in: the API endpoints of the portal's Fmla jobs.
namespace OHMS.Backend;

public static class FmlaApi
{
    public static void Map(WebApplication app, Store store, Outbox outbox)
    {
    }
}

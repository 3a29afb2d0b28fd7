// Part of the back-end stand-in: the API endpoints of the portal's Absence jobs.
namespace OHMS.Backend;

public static class AbsenceApi
{
    public static void Map(WebApplication app, Store store, Outbox outbox)
    {
    }
}

// Part of the back-end stand-in: the API endpoints of the portal's Employee jobs.
namespace OHMS.Backend;

public static class EmployeeApi
{
    public static void Map(WebApplication app, Store store, Outbox outbox)
    {
    }
}

using System.Net.Http;

namespace OHMS.Employee.Interface
{
    /// <summary>
    /// Hands out an HttpClient for each area of the back-end web API.
    /// </summary>
    public interface IHttpClient
    {
        HttpClient GetEmployeeControllerClient();
        HttpClient GetNotificationControllerClient();
        HttpClient GetApplicationControllerClient();
        HttpClient GetAbsenceControllerClient();
        HttpClient GetReportControllerClient();
        HttpClient GetEmailAbsenceControllerClient();
        HttpClient GetAdminControllerClient();
        HttpClient GetMedRefControllerClient();
    }
}

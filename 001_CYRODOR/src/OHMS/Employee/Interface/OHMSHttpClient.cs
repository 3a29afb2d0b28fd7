/*
 * Builds ready-to-use HttpClient objects for the backend web API, one getter per controller. Each
 * getter joins the shared WebAPIURL setting with a controller-specific path setting, uses the
 * result as the base address, and attaches a bearer token from GetToken. Config is the only state
 * the class holds. Every call creates a new HttpClient and a newly signed token, and the class
 * keeps no reference to either.
 */
using Microsoft.Extensions.Configuration;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using System.Security.Claims;
using System.IdentityModel.Tokens.Jwt;

namespace OHMS.Employee.Interface
{
    public class OHMSHttpClient : IHttpClient
    {

        public IConfiguration Config { get; }
        public OHMSHttpClient(IConfiguration config)
        {
            Config = config;
        }

        public HttpClient GetEmployeeControllerClient()
        {
            HttpClient httpClient = new HttpClient();
            var webAPI = Config["WebAPIURL"] + Config["WebAPIEmployeeController"];
            httpClient.BaseAddress = new Uri(webAPI);
            // The token is minted when the client is created and expires 120 minutes later, so a
            // client kept longer than that sends an expired token.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetToken());
            return httpClient;
        }

        public HttpClient GetNotificationControllerClient()
        {
            HttpClient httpClient = new HttpClient();
            var webAPI = Config["WebAPIURL"] + Config["WebAPINotificationController"];
            httpClient.BaseAddress = new Uri(webAPI);
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetToken());
            return httpClient;
        }

        public HttpClient GetApplicationControllerClient()
        {
            HttpClient httpClient = new HttpClient();
            var webAPI = Config["WebAPIURL"] + Config["WebAPIApplicationController"];
            httpClient.BaseAddress = new Uri(webAPI);
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetToken());
            return httpClient;
        }

        /// <summary>
        /// Creates a JWT signed with HMAC-SHA256 from the UTF-8 bytes of Jwt:Key, carrying issuer,
        /// audience and expiry but no user claims; a missing Jwt:Key makes GetBytes throw
        /// ArgumentNullException.
        /// </summary>
        private string GetToken()
        {
            var securityKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Config["Jwt:Key"]));
            var credentials = new SigningCredentials(securityKey, SecurityAlgorithms.HmacSha256);

            var issuer = Config["Jwt:Issuer"];
            var audience = Config["Jwt:Audience"];
            // Local time; the token stores the expiry as a UTC epoch time in its exp claim.
            var expires = DateTime.Now.AddMinutes(120);

            var token = new JwtSecurityToken(
              issuer,
              audience,
              expires: expires,
              signingCredentials: credentials
            );

            // Serializes to the compact header.payload.signature string that follows "Bearer" in
            // the Authorization header.
            return new JwtSecurityTokenHandler().WriteToken(token);
        }

        public HttpClient GetAbsenceControllerClient()
        {
            HttpClient httpClient = new HttpClient();
            // Reads the WebAPISLController key, whose name does not follow the method name as the
            // other getters' keys do.
            var webAPI = Config["WebAPIURL"] + Config["WebAPISLController"];
            httpClient.BaseAddress = new Uri(webAPI);
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetToken());
            return httpClient;
        }

        public HttpClient GetReportControllerClient()
        {
            HttpClient httpClient = new HttpClient();
            var webAPI = Config["WebAPIURL"] + Config["WebAPIReportController"];
            httpClient.BaseAddress = new Uri(webAPI);
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetToken());
            return httpClient;
        }
        public HttpClient GetEmailAbsenceControllerClient()
        {
            HttpClient httpClient = new HttpClient();
            var webAPI = Config["WebAPIURL"] + Config["WebAPIEmailAbsenceController"];
            httpClient.BaseAddress = new Uri(webAPI);
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetToken());
            return httpClient;
        }
        public HttpClient GetAdminControllerClient()
        {
            HttpClient httpClient = new HttpClient();
            var webAPI = Config["WebAPIURL"] + Config["WebAPIAdminController"];
            httpClient.BaseAddress = new Uri(webAPI);
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetToken());
            return httpClient;
        }
        public HttpClient GetMedRefControllerClient()
        {
            HttpClient httpClient = new HttpClient();
            var webAPI = Config["WebAPIURL"] + Config["WebAPIMedRefController"];
            httpClient.BaseAddress = new Uri(webAPI);
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetToken());
            return httpClient;
        }


    }
}

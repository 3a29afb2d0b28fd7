/*
 * Wraps the HTTP calls the employee site makes to eight backend service areas, which cover
 * employee data, application lookups, notifications, absences, reports, emails, admin attachments
 * and medical referrals. Each method builds a relative URL by string concatenation and sends it on
 * one of the clients taken from IHttpClient in the constructor. On a success status it reads the
 * body and deserializes it with Json.NET into the expected type. On a failure status, readers
 * return null, an empty list or an empty view model instead of throwing, so callers must check
 * what comes back. Paged readers combine the returned page with paging data parsed from the
 * response headers. The clients are the only shared state, and nothing is cached between calls.
 */
using CYRODOR.OHMS.Domain.Common;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using CYRODOR.OHMS.Employee.Models;
using Newtonsoft.Json;
using OHMSEmployee.Helpers;
using OHMSEmployee.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using X.PagedList;

namespace OHMS.Employee.Interface
{
    /// <summary>
    /// The only state is the client references set once in the constructor, so one instance can
    /// serve many calls. Every method makes a single request and response round trip, except
    /// GetLeaveTypesMinusHAAsync, which reuses GetLeaveTypesAsync.
    /// </summary>
    public class ApiMethods
    {
        /// <summary>
        /// Every path below is relative, so it resolves against the base address of the client it
        /// is sent on; which field a method uses decides which service receives the request.
        /// </summary>
        private readonly HttpClient employeeClient;
        private readonly HttpClient notificationClient;
        private readonly HttpClient appClient;
        private readonly HttpClient absenceClient;
        private readonly HttpClient reportClient;
        private readonly HttpClient absenceemailClient;
        private readonly HttpClient adminClient;
        private readonly HttpClient medrefClient;

        /// <summary>
        /// Asks the factory for each client once; the fields are readonly, so they keep these
        /// references for the object's lifetime.
        /// </summary>
        public ApiMethods(IHttpClient httpClient)
        {
            employeeClient = httpClient.GetEmployeeControllerClient();
            notificationClient = httpClient.GetNotificationControllerClient();
            appClient = httpClient.GetApplicationControllerClient();
            absenceClient = httpClient.GetAbsenceControllerClient();
            reportClient = httpClient.GetReportControllerClient();
            absenceemailClient = httpClient.GetEmailAbsenceControllerClient();
            adminClient = httpClient.GetAdminControllerClient();
            medrefClient = httpClient.GetMedRefControllerClient();
        }
        /// <summary>
        /// Returns null on any non-success status, so a caller cannot tell a missing employee from
        /// a service error. The ein is appended to the path unchanged.
        /// </summary>
        public async Task<EmployeeFMLBalances> GetEmployeeFMLBalancesAsync(string ein)
        {
            EmployeeFMLBalances empLeaveBalance = null;

            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("EmployeeFMLDetails/", ein));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                empLeaveBalance = JsonConvert.DeserializeObject<EmployeeFMLBalances>(stringRes);
            }

            return empLeaveBalance;
        }
        /// <summary>
        /// Follows the same pattern as the balance lookup: userId becomes the last path segment,
        /// and null is returned on failure.
        /// </summary>
        public async Task<EmployeeDetail> GetEmployeeDetailsAsync(string userId)
        {
            EmployeeDetail empDetail = null;
            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("employeedetails/", userId));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                empDetail = JsonConvert.DeserializeObject<EmployeeDetail>(stringRes);
            }


            return empDetail;
        }
        /// <summary>
        /// Posts an empty JSON body, because the phone number travels in the query string. Escaping
        /// it turns "+1 555" into %2B1%20555, so the plus sign is not read as a space. userName is
        /// the first path segment and is not escaped. Only the success flag reaches the caller.
        /// </summary>
        public async Task<bool> UpdateEmployeePhoneAsync(string userName, string phoneNumber)
        {
            HttpContent content = new StringContent(string.Empty, Encoding.UTF8, "application/json");
            HttpResponseMessage res = await employeeClient.PostAsync($"{userName}/phone?phoneNumber={Uri.EscapeDataString(phoneNumber)}", content);
            return res.IsSuccessStatusCode;
        }

        /// <summary>
        /// Returns null on a failure status, like the other employee readers.
        /// </summary>
        public async Task<EmpLeaveBalanceDashboard> GetEmpDashboardBalanceHrsAsync(string userId)
        {
            EmpLeaveBalanceDashboard empLeaveBalanceDashboard = null;

            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("employeedashboard/", userId));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                empLeaveBalanceDashboard = JsonConvert.DeserializeObject<EmpLeaveBalanceDashboard>(stringRes);
            }

            return empLeaveBalanceDashboard;
        }

        /// <summary>
        /// Unlike the other readers, returns only the Blob_Segment bytes, not the deserialized
        /// object. Null comes back on a failure status and also when the body deserializes to null,
        /// through the null-conditional access.
        /// </summary>
        public async Task<byte[]> GetImageBytesFromDatabaseAsync(string userId)
        {

            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("employeeblob/", userId));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                var empPhotoBlob = JsonConvert.DeserializeObject<EmployeeBlob>(stringRes);
                return empPhotoBlob?.Blob_Segment;

            }
            return null;
        }

        /// <summary>
        /// Deserializes into the same Employee_atlog type as the two leave-log readers below; only
        /// the endpoint path differs.
        /// </summary>
        public async Task<Employee_atlog> GetEmployeeHoursWorkedAsync(string userId)
        {
            Employee_atlog empLeavelog = null;

            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("employeestr_hrs/", userId));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                empLeavelog = JsonConvert.DeserializeObject<Employee_atlog>(stringRes);
            }

            return empLeavelog;
        }

        public async Task<Employee_atlog> GetEmployeeLeaveLogAsync(string userId)
        {
            Employee_atlog empLeavelog = null;

            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("employeeatlog/", userId));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                empLeavelog = JsonConvert.DeserializeObject<Employee_atlog>(stringRes);
            }

            return empLeavelog;
        }

        /// <summary>
        /// Here the user id comes first in the path and a fixed suffix follows it, unlike the
        /// prefix-style paths above.
        /// </summary>
        public async Task<Employee_atlog> GetEmployeeFMCLeaveLogAsync(string userId)
        {
            Employee_atlog empLeavelog = null;

            HttpResponseMessage res = await employeeClient.GetAsync(userId + "/leaves/fmc");
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                empLeavelog = JsonConvert.DeserializeObject<Employee_atlog>(stringRes);
            }

            return empLeavelog;
        }

        /// <summary>
        /// Returns null, not an empty sequence, on a failure status, so callers must check before
        /// enumerating.
        /// </summary>
        public async Task<IEnumerable<CaseHistory>> GetLeaveCaseHistoryAsync(int id)
        {
            IEnumerable<CaseHistory> leaveCaseHistory = null;

            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("leavecasehistory/", id.ToString()));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                leaveCaseHistory = JsonConvert.DeserializeObject<IEnumerable<CaseHistory>>(stringRes);
            }

            return leaveCaseHistory;
        }

        /// <summary>
        /// Returns null when the request fails.
        /// </summary>
        public async Task<LeaveRequest> GetLeaveDetailsAsync(int id)
        {
            LeaveRequest empViewLeaveRequest = null;

            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("leaverequest/", id.ToString()));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                empViewLeaveRequest = JsonConvert.DeserializeObject<LeaveRequest>(stringRes);
            }

            return empViewLeaveRequest;
        }
        /// <summary>
        /// Always asks for page 1 with a page size of 200, so the model holds at most what the
        /// service returns for that one page. Only the category name is escaped; sort is inserted
        /// as given. On a failure status the freshly created model is returned without the list or
        /// count being set.
        /// </summary>
        public async Task<EmployeeFAQViewModel> GetFAQ(string sort, string category_name)
        {
            EmployeeFAQViewModel model = new EmployeeFAQViewModel();


            HttpResponseMessage res = await employeeClient.GetAsync("employeefaq?sort=" + sort + "&page=" + 1 + "&pageSize=" + 200 + "&categoryname=" + Uri.EscapeDataString(category_name));
            if (res.IsSuccessStatusCode)
            {
                string stringResult = await res.Content.ReadAsStringAsync();

                var result = JsonConvert.DeserializeObject<IEnumerable<EmployeeFAQ>>(stringResult);
                
                // The list and the count come from the same deserialized sequence, so
                // FMLQuestionCount equals the number of entries in FMLEmployeeFAQList.
                model.FMLEmployeeFAQList = result.ToList();
                model.FMLQuestionCount = result.Count();
                
            }
            return model;
        }

        /// <summary>
        /// Returns null on a failure status; otherwise it returns the relations minus the filtered
        /// entry.
        /// </summary>
        public async Task<IEnumerable<Relation>> GetRelationsAsync()
        {
            IEnumerable<Relation> relations = null;

            HttpResponseMessage res = await appClient.GetAsync("relations");
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                var relationResult = JsonConvert.DeserializeObject<List<Relation>>(stringRes);
                // Drops any entry whose RelationName is exactly "Self". The string == comparison
                // is case-sensitive, so "self" would stay. Where is deferred, so the filter runs
                // each time the result is enumerated.
                relations = relationResult?.Where(r => r.RelationName != "Self");
            }
            return relations;
        }

        /// <summary>
        /// The service's list is returned as is, or null on a failure status.
        /// </summary>
        public async Task<IEnumerable<LeaveReason>> GetLeaveReasonsAsync()
        {
            IEnumerable<LeaveReason> leaveReasons = null;

            HttpResponseMessage res = await appClient.GetAsync("leavereasons");
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                leaveReasons = JsonConvert.DeserializeObject<List<LeaveReason>>(stringRes);
            }
            return leaveReasons;
        }

        /// <summary>
        /// One value goes in as a path segment, but the body is read as a list of providers. Null
        /// is returned on failure.
        /// </summary>
        public async Task<IEnumerable<Provider>> GetProviderFromIdAsync(string PopUpLst)
        {
            IEnumerable<Provider> allProviders = null;

            HttpResponseMessage res = await employeeClient.GetAsync(string.Concat("provider/", PopUpLst));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                allProviders = JsonConvert.DeserializeObject<List<Provider>>(stringRes);
            }
            return allProviders;
        }

        /// <summary>
        /// Builds a one-page StaticPagedList. The items are only the page the service returned,
        /// while the current page, page size and total count come from the response headers. This
        /// lets a pager show every page number without fetching the other pages.
        /// </summary>
        public async Task<AddProviderViewModel> GetPagedProvidersAsync(string sort, string search, int pageNumber, int pageSize)
        {
            AddProviderViewModel model = new AddProviderViewModel();

            HttpResponseMessage res = await employeeClient.GetAsync("providers?sort=" + sort + "&search=" + search + " &page=" + pageNumber + "&pageSize=" + pageSize);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                // The paging values are read from the headers before the body is turned into
                // items, and they are passed to the paged list and to the model together.
                PagingInfo pagingInfo = HeaderParser.FindAndParsePagingInfo(res.Headers);
                var providerDashboardDTOResult = JsonConvert.DeserializeObject<IEnumerable<ProviderDetailsDTO>>(stringRes);
                var providerList = new StaticPagedList<ProviderDetailsDTO>(providerDashboardDTOResult, pagingInfo.CurrentPage, pagingInfo.PageSize, pagingInfo.TotalCount);
                model.ProviderSearch.PagingInfo = pagingInfo;
                model.ProviderSearch.ProviderList = providerList;
            }

            return model;
        }
        /// <summary>
        /// Serializes the whole LeaveRequest and hands back the raw response, leaving status checks
        /// and reading of any returned data to the caller.
        /// </summary>
        public async Task<HttpResponseMessage> PostLeaveRequestAsync(LeaveRequest fml)
        {
            var jsonString = JsonConvert.SerializeObject(fml);
            HttpContent jsonBody = new StringContent(jsonString, Encoding.UTF8, "application/json");
            return await employeeClient.PostAsync("createleaverequest", jsonBody);
        }
        /// <summary>
        /// Starts with an empty list, so a failed call yields no resources instead of null.
        /// </summary>
        public async Task<List<ResourceDetail>> GetResourceDetailsAsync(int moduleid)
        {
            List<ResourceDetail> resourcedetails = new List<ResourceDetail>();

            HttpResponseMessage res = await appClient.GetAsync("resourcedetails?moduleid=" + moduleid);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                resourcedetails = JsonConvert.DeserializeObject<List<ResourceDetail>>(stringRes);
            }

            return resourcedetails;
        }
        /// <summary>
        /// Blocks on .Result for both the request and the body read, so the calling thread waits
        /// for the whole round trip. An empty collection is returned on a failure status.
        /// </summary>
        public ICollection<CaseAttachment> GetFMLAttachments(int leaveID)
        {
            ICollection<CaseAttachment> caseAttachments = new List<CaseAttachment>();
            HttpResponseMessage res = adminClient.GetAsync("caseattachments?leaveId=" + leaveID).Result;
            if (res.IsSuccessStatusCode)
            {
                string stringRes = res.Content.ReadAsStringAsync().Result;
                caseAttachments = JsonConvert.DeserializeObject<ICollection<CaseAttachment>>(stringRes);
            }
            return caseAttachments;
        }
        /// <summary>
        /// The caller supplies the finished body content with its media type; this call blocks
        /// until the response arrives and returns it unread.
        /// </summary>
        public HttpResponseMessage AddFMLAttachment(StringContent stringContent)
        {
            return adminClient.PostAsync("createattachment", stringContent).Result;
        }
        /// <summary>
        /// Returns the raw response without reading it, so the caller decides how to take the
        /// attachment content from it. The call blocks on .Result.
        /// </summary>
        public HttpResponseMessage GetFMLAttachment(int id)
        {
            return adminClient.GetAsync("getattachment?caseAttachmentId=" + id).Result;
        }

        /// <summary>
        /// Starts from a new ResourceDetail, so a failure returns an empty object rather than null.
        /// </summary>
        public async Task<ResourceDetail> GetResourceDetailAsync(int id)
        {
            ResourceDetail resource = new ResourceDetail();

            HttpResponseMessage res = await appClient.GetAsync("Resource?id=" + id);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                resource = JsonConvert.DeserializeObject<ResourceDetail>(stringRes);
            }

            return resource;
        }
        /// <summary>
        /// Inbox
        /// </summary>
        public async Task<List<ApplicationGroup>> GetAppGroupEmailsAsync()
        {
            // Starts with an empty list, so a failure status gives an empty list rather than null.
            List<ApplicationGroup> appGroupEmails = new List<ApplicationGroup>();

            HttpResponseMessage res = await notificationClient.GetAsync("emaildistributions");
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                appGroupEmails = JsonConvert.DeserializeObject<List<ApplicationGroup>>(stringRes);
            }

            return appGroupEmails;
        }
        /// <summary>
        /// Retrieves the paged, sorted list of notifications for the user.
        /// </summary>
        public async Task<NotificationViewModel> GetPagedNotificationsAsync(string sort, bool isInbox, int pageSize, int pageNumber, int? groupid, string userId)
        {
            NotificationViewModel model = new NotificationViewModel();
            // isInbox is rendered by bool concatenation as True or False. A null groupid becomes
            // an empty value ("&groupId="), and userId and sort are inserted unescaped.
            HttpResponseMessage res = await notificationClient.GetAsync("employeenotifications?userId=" + userId + "&sort=" + sort + "&page=" + pageNumber + "&isInbox=" + isInbox + "&pageSize=" + pageSize + "&groupId=" + groupid);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                PagingInfo pagingInfo = HeaderParser.FindAndParsePagingInfo(res.Headers);
                var notificationDetailsResult = JsonConvert.DeserializeObject<IEnumerable<Notification>>(stringRes);
                var notificationListResult = new StaticPagedList<Notification>(notificationDetailsResult, pagingInfo.CurrentPage, pagingInfo.PageSize, pagingInfo.TotalCount);
                model.PagingInfo = pagingInfo;
                model.NotificationList = notificationListResult;
                // Counts unread items on this page only. For example, with 3 unread on page 1 and
                // 4 on page 2, viewing page 1 gives 3, not 7.
                model.UnReadMessageCount = notificationListResult.Where(a => a.IsRead == false).Count();
            }
            return model;
        }
        /// <summary>
        /// Only the Notification inside the view model is serialized; any other fields of the view
        /// model are not sent. The raw response is returned for the caller to check.
        /// </summary>
        public async Task<HttpResponseMessage> PostNotificationAsync(CreateNotificationViewModel vMNotification)
        {
            var jsonString = JsonConvert.SerializeObject(vMNotification.Notification);
            HttpContent jsonBody = new StringContent(jsonString, Encoding.UTF8, "application/json");
            return await notificationClient.PostAsync("sendnotification", jsonBody);
        }

        /// <summary>
        /// An empty list rather than null is returned when the request fails.
        /// </summary>
        public async Task<List<NotificationAttachment>> GetNotificationAttachmentsAsync(int notificationid)
        {
            List<NotificationAttachment> notificationAttachments = new List<NotificationAttachment>();

            HttpResponseMessage res = await notificationClient.GetAsync("NotificationAttachment?notificationId=" + notificationid);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                notificationAttachments = JsonConvert.DeserializeObject<List<NotificationAttachment>>(stringRes);
            }

            return notificationAttachments;
        }
        /// <summary>
        /// The notification attachment id is sent under the caseAttachmentId query key. Null is
        /// returned on a failure status.
        /// </summary>
        public async Task<NotificationAttachment> GetCaseAttachmentAsync(int notiAttachmentId)
        {
            NotificationAttachment attachment = null;

            HttpResponseMessage res = await notificationClient.GetAsync("retriveattachment?caseAttachmentId=" + notiAttachmentId);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                attachment = JsonConvert.DeserializeObject<NotificationAttachment>(stringRes);
            }

            return attachment;
        }
        /// <summary>
        /// Sends an update only when IsRead is false, so an already-read notification causes no
        /// request. The method completes the same way whatever status comes back, and it does not
        /// change the notification object itself.
        /// </summary>
        public async Task UpdateNotificationAsync(Notification notification)
        {
            if (notification.IsRead == false)
            {
                var jsonString = JsonConvert.SerializeObject(notification);
                HttpContent jsonBody = new StringContent(jsonString, Encoding.UTF8, "application/json");
                HttpResponseMessage res = await notificationClient.PostAsync("UpdateNotification", jsonBody);
            }
        }
        /// <summary>
        /// Validates the requested dates against existing absences.
        /// </summary>
        /// <returns>returns the ValidationResponses</returns>
        internal async Task<ValidationResponse> OverlapDateValidationAsync(string ein, DateTime? startDate, DateTime? endDate, int AppGroupId, int AbRequestId = 0
            , TimeSpan? startTime = null, TimeSpan? endTime = null)
        {
            ValidationResponse validationResponses = null;
            // Dates use the invariant culture, which gives month/day/year with 24-hour time
            // whatever the server locale. A null date or time becomes an empty value, such as
            // "&StartDate=&EndDate=". A TimeSpan renders in its default form, for example 09:30:00
            // for half past nine. AbRequestId is sent as 0 when the caller omits it.
            HttpResponseMessage res = await absenceClient.GetAsync("ValidateAbsenceAvailability?EIN=" + ein + "&StartDate=" + startDate?.ToString(CultureInfo.InvariantCulture) + "&EndDate="
                + endDate?.ToString(CultureInfo.InvariantCulture) + "&ApplicationGroupId=" + AppGroupId + "&AbsenceRequestId=" + AbRequestId + "&StartTime=" + startTime + "&EndTime=" + endTime);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                validationResponses = JsonConvert.DeserializeObject<ValidationResponse>(stringRes);
            }

            return validationResponses;
        }

        public async Task<List<ApplicationGroup>> GetLeaveTypesAsync(bool isRemovedApplication = false)
        {
            List<ApplicationGroup> leaveTypes = null;
            // The flag is sent as True or False. With the default false and with true, the service
            // may return different sets, and the H&A variant below always asks with true.
            HttpResponseMessage res = await appClient.GetAsync("leavetype?isRemovedApplication=" + isRemovedApplication);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                leaveTypes = JsonConvert.DeserializeObject<List<ApplicationGroup>>(stringRes);
            }
            return leaveTypes;
        }

        public async Task<List<ApplicationGroup>> GetLeaveTypesMinusHAAsync()
        {
            // Asks for the list with isRemovedApplication true, then removes the first entry named
            // exactly "H&A". If no entry matches, ha is null and List.Remove(null) returns false,
            // so the list stays as fetched. A null list from a failed call passes through as null.
            List<ApplicationGroup> leaveTypes = await GetLeaveTypesAsync(true);
            var ha = leaveTypes?.FirstOrDefault(e => e.ApplicationGroupName == "H&A");
            leaveTypes?.Remove(ha);

            return leaveTypes;
        }
        public async Task<List<LRDashboardDetails>> GetActiveFMLACasesAsync(string ein)
        {
            // Returns null, not an empty list, on a failure status.
            List<LRDashboardDetails> activeFMLs = null;

            // Sorting is fixed to leave id descending.
            HttpResponseMessage res = await absenceClient.GetAsync("FMLAActiveLeaveRequest?ein=" + ein + "&sort=leaveid desc");
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                activeFMLs = JsonConvert.DeserializeObject<List<LRDashboardDetails>>(stringRes);
            }

            return activeFMLs;
        }

        public async Task<int?> SaveAbsenceAsync(AbsenceRequestDTO model)
        {

            var jsonString = JsonConvert.SerializeObject(model);
            HttpContent jsonBody = new StringContent(jsonString, Encoding.UTF8, "application/json");
            // The service's response body is read as the saved request, and its AbsenceRequestId
            // is returned.
            HttpResponseMessage res = await absenceClient.PostAsync("saveabsence", jsonBody);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                // Only the local model variable is reassigned, so the caller's object is not
                // updated with the new id; callers must use the return value.
                model = JsonConvert.DeserializeObject<AbsenceRequestDTO>(stringRes);
                return model.AbsenceRequestId;
            }
            // Failure returns 0, not null, although the return type is nullable, so callers test
            // for 0 to detect an unsaved request.
            return 0;
        }

        public async Task<ELDashboardListViewModel> GetPagedAbsenceLeavesAsync(string EIN, int leaveTypeId, string sort = "ein", int page = 1, int pageSize = 10)
        {
            ELDashboardListViewModel model = new ELDashboardListViewModel();
            // isAdmin is fixed to true and username to the literal text null in the query; only
            // EIN, leave type, sort and paging vary. The defaults ask for page 1 of 10 items
            // sorted by ein.
            HttpResponseMessage response = await absenceClient.GetAsync("AbsenceRequestsForEmpDashBoard?EIN=" + EIN + "&isAdmin=true&username=null&leaveTypeId=" + leaveTypeId + "&sort=" + sort + "&page=" + page + "&pageSize=" + pageSize);
            if (response.IsSuccessStatusCode)
            {
                string responsestring = await response.Content.ReadAsStringAsync();
                PagingInfo pagingInfo = HeaderParser.FindAndParsePagingInfo(response.Headers);
                var absenceList = JsonConvert.DeserializeObject<IEnumerable<AbsenceEmployeeDashboardDTO>>(responsestring);
                // The paged list is built the same way as for providers: one page of items plus
                // header totals.
                var searchList = new StaticPagedList<AbsenceEmployeeDashboardDTO>(absenceList, pagingInfo.CurrentPage, pagingInfo.PageSize, pagingInfo.TotalCount);
                model.PagingInfo = pagingInfo;
                model.LeaveRequestList = searchList;
            }

            return model;
        }

        /// <summary>
        /// Getting detail from absence request table.
        /// </summary>
        internal async Task<AbsenceRequest> GetAbsenceRequestDetailsAsync(int absenceId, int workFlowId = 0)
        {
            AbsenceRequest absenceRequest = null;
            // workFlowId is always sent, as 0 when the caller omits it. Null is returned on a
            // failure status.
            HttpResponseMessage res = await absenceClient.GetAsync("AbsenceRequestDetail?absenceId=" + absenceId + "&workFlowId=" + workFlowId);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                absenceRequest = JsonConvert.DeserializeObject<AbsenceRequest>(stringRes);
            }
            return absenceRequest;
        }
        internal async Task<HttpResponseMessage> UpdateAbsenceCaseStatusAsync(string name, int id, int status)
        {
            // Performs the status change with a GET and returns the raw response, so the caller
            // must check whether it succeeded.
            return await absenceClient.GetAsync("UpdateAbsenceStatus?id=" + id + "&userName=" + name + "&status=" + status);
        }
        internal async Task<AbsenceHistoryViewModel> GetAbsenceRequestHistoryAsync(int id)
        {
            AbsenceHistoryViewModel history = new AbsenceHistoryViewModel();
            HttpResponseMessage res = await absenceClient.GetAsync("AbsenceCaseHistory?absenceId=" + id);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                history.AbsenceHistory = JsonConvert.DeserializeObject<List<AbsenceCaseHistory>>(stringRes);
            }
            // AbsenceId is set even when the request fails, so the view model still names its
            // absence. AbsenceHistory then keeps whatever value the model was created with.
            history.AbsenceId = id;
            return history;
        }
        internal async Task<AbsWorkFlowAttachment> GetAbsenceAttachmentAsync(int id)
        {
            AbsWorkFlowAttachment attachment = null;
            // Reads from the sick-leave attachment endpoint and returns null when the status is
            // not a success.
            HttpResponseMessage res = await absenceClient.GetAsync("GetSickLeaveAttachment?sickLeaveAttachmentId=" + id);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                attachment = JsonConvert.DeserializeObject<AbsWorkFlowAttachment>(stringRes);
            }

            return attachment;
        }
        public async Task<List<FMLTS_atlog>> GetLeaveDataAsync(string EIN, DateTime? startDate, DateTime? endDate)
        {
            // prn is always null, and concatenating null gives an empty string, so the query
            // carries "&prn=" with no value.
            string prn = null;
            // A missing start or end is replaced by the current local time, so calling with both
            // null asks for the span from now to now.
            DateTime startTime = startDate ?? DateTime.Now;
            DateTime endTime = endDate ?? DateTime.Now;
            HttpResponseMessage res = await reportClient.GetAsync("GetLeaveData?ein=" + EIN + "&prn=" + prn + "&startTime=" + startTime.ToString(CultureInfo.InvariantCulture) + "&endTime=" + endTime.ToString(CultureInfo.InvariantCulture));

            List<FMLTS_atlog> data = null;
            if (res.IsSuccessStatusCode)
            {
                string results = await res.Content.ReadAsStringAsync();
                data = JsonConvert.DeserializeObject<List<FMLTS_atlog>>(results);
            }

            return data;
        }
        /// <summary>
        /// A null module is sent as "Employee". The return value is the service's own boolean on
        /// success and false on any failure status.
        /// </summary>
        public async Task<bool> SendAbsenceEmailAsync(string module, int? status, int type, string ein, int absenceId, DateTime? start = null, DateTime? end = null, DateTime? previousend = null, int fmlid = 0, int workflowid = 0, bool partialDay = false)
        {
            // Optional dates are formatted with the invariant culture and become empty values when
            // null. A null status is also sent empty, fmlid and workflowid are sent as 0 when
            // omitted, and partialDay is sent as True or False.
            HttpResponseMessage res = await absenceemailClient.GetAsync("SendEmail?module=" + (module ?? "Employee") + "&status=" + status + "&type=" + type + "&ein=" + ein + "&absenceId=" + absenceId + "&start=" + start?.ToString(CultureInfo.InvariantCulture) + "&end=" + end?.ToString(CultureInfo.InvariantCulture) + "&previousend=" + previousend?.ToString(CultureInfo.InvariantCulture) + "&fmlid=" + fmlid + "&workflowid=" + workflowid + "&partialDay=" + partialDay);
            if (res.IsSuccessStatusCode)
            {
                string results = await res.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<bool>(results);
            }
            return false;
        }
        /// <summary>
        /// A null module is sent as "Employee" here as well. The alternate email is passed through
        /// without encoding.
        /// </summary>
        public async Task<bool> SendMedRefEmailAsync(string module, int? status, string ein, int medrefId,string altemail)
        {
            // status is nullable, so a null status is sent as an empty value, as in the absence
            // email. The service's boolean body is the result on success.
            HttpResponseMessage res = await absenceemailClient.GetAsync("SendMedRefEmail?module=" + (module ?? "Employee") + "&status=" + status + "&ein=" + ein + "&medrefId=" + medrefId+ "&alternateEmail=" + altemail);
            if (res.IsSuccessStatusCode)
            {
                string results = await res.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<bool>(results);
            }
            return false;
        }
        /// <summary>
        /// The callback URL is escaped, so its own query stays inside it; the other values are
        /// concatenated without encoding.
        /// </summary>
        internal async Task<bool> SendFMLAEmailAsync(string createdBy, string callbackUrl, string email, string fullname)
        {
            // Escaping keeps the callback's own separators inside one parameter; for example
            // "a=1&b=2" is sent as "a%3D1%26b%3D2", so it does not split into extra parameters of
            // this request.
            HttpResponseMessage res = await absenceemailClient.GetAsync("SendFMLAEmail?createdBy=" + createdBy + "&email=" + email + "&fullname=" + fullname + "&callbackUrl=" + Uri.EscapeDataString(callbackUrl));
            if (res.IsSuccessStatusCode)
            {
                string results = await res.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<bool>(results);
            }
            return false;
        }
        public async Task<MedRefListViewModel> GetPagedMedRefRequestsAsync(string EIN, int page = 1, int pageSize = 10)
        {
            MedRefListViewModel model = new MedRefListViewModel();
            // No sort parameter is sent, and the defaults ask for page 1 of 10 items. Paging
            // values again come from the response headers.
            HttpResponseMessage response = await medrefClient.GetAsync("MedRefForEmpDashBoard?EIN=" + EIN + "&page=" + page + "&pageSize=" + pageSize);
            if (response.IsSuccessStatusCode)
            {
                string responsestring = await response.Content.ReadAsStringAsync();
                PagingInfo pagingInfo = HeaderParser.FindAndParsePagingInfo(response.Headers);
                var medRefList = JsonConvert.DeserializeObject<IEnumerable<MedRefEmployeeDashboardDTO>>(responsestring);
                var searchList = new StaticPagedList<MedRefEmployeeDashboardDTO>(medRefList, pagingInfo.CurrentPage, pagingInfo.PageSize, pagingInfo.TotalCount);
                model.PagingInfo = pagingInfo;
                model.MedRefRequestList = searchList;
            }
            return model;
        }

        public async Task<IEnumerable<MedRefQuestion>> GetMedRefQuestionsAsync()
        {
            IEnumerable<MedRefQuestion> medRefQuestions = null;
            // roleId is fixed at 7 in the query, so a caller cannot ask for another role's
            // questions here. Null is returned on a failure status.
            HttpResponseMessage res = await medrefClient.GetAsync("medrefquestion?roleId=" + 7);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                medRefQuestions = JsonConvert.DeserializeObject<List<MedRefQuestion>>(stringRes);
            }
            return medRefQuestions;
        }

        public HttpResponseMessage GetMedRefAttachment(int id)
        {
            // Blocks until the response arrives and returns it unread, leaving the caller to take
            // the file content from it.
            return medrefClient.GetAsync("getmedrefattachment?caseAttachmentId=" + id).Result;
        }

        public ICollection<MedRefDocument> GetMedRefRequestAttachments(int medrefId)
        {
            ICollection<MedRefDocument> empMedRefCaseAttachment = new List<MedRefDocument>();
            // Blocks on .Result for the request and the body read, and returns an empty collection
            // when the status is not a success.
            HttpResponseMessage res = medrefClient.GetAsync("medrefcaseattachments?medrefId=" + medrefId).Result;
            if (res.IsSuccessStatusCode)
            {
                string stringRes = res.Content.ReadAsStringAsync().Result;
                empMedRefCaseAttachment = JsonConvert.DeserializeObject<ICollection<MedRefDocument>>(stringRes);
            }
            return empMedRefCaseAttachment;
        }
        public HttpResponseMessage AddMedRefAttachment(StringContent stringContent)
        {
            // Blocks on the post and returns the raw response; the caller builds the body content.
            return medrefClient.PostAsync("createmedrefattachment", stringContent).Result;
        }

        public async Task<int?> SaveMedRefRequestAsync(MedRefRequest model)
        {

            var jsonString = JsonConvert.SerializeObject(model);
            HttpContent jsonBody = new StringContent(jsonString, Encoding.UTF8, "application/json");
            // Follows the same pattern as SaveAbsenceAsync: the saved copy's MedRefRequestID is
            // returned on success and 0 on failure, and the caller's object keeps its old id.
            HttpResponseMessage res = await medrefClient.PostAsync("savemedrefrequest", jsonBody);
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                model = JsonConvert.DeserializeObject<MedRefRequest>(stringRes);
                return model.MedRefRequestID;
            }
            return 0;
        }

        public async Task<MedRefRequest> GetMedRefRequestDetailAsync(int medrefId)
        {
            MedRefRequest medrefDetail = null;

            // The referral id goes into the query string here; null is returned on a failure
            // status.
            HttpResponseMessage res = await medrefClient.GetAsync(string.Concat("getmedrefrequest?medrefId=", medrefId.ToString()));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                medrefDetail = JsonConvert.DeserializeObject<MedRefRequest>(stringRes);
            }

            return medrefDetail;
        }
        public async Task<List<AuditMedRefRequest>> GetAuditMedRefRequestDetailAsync(int medrefId)
        {
            List<AuditMedRefRequest> medrefDetail = null;

            // Uses a path segment for the id, unlike the query-string form of the detail read, and
            // returns the audit rows or null on failure.
            HttpResponseMessage res = await medrefClient.GetAsync(string.Concat("auditmedref/", medrefId.ToString()));
            if (res.IsSuccessStatusCode)
            {
                string stringRes = await res.Content.ReadAsStringAsync();
                medrefDetail = JsonConvert.DeserializeObject<List<AuditMedRefRequest>>(stringRes);
            }

            return medrefDetail;
        }
    }
}

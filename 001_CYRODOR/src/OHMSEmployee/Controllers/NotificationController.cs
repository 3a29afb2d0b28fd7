/*
 * Handles an employee's notifications: listing received and replied items in pages, showing one
 * with its attachments, composing new messages or replies, and downloading attachments. Every call
 * to the backend goes through the injected ApiMethods, and the signed-in user's name serves as
 * sender, user id and EIN. Composing takes two steps. A GET Create overload builds a prefilled
 * form partial, then the POST Create validates the submitted form, attaches uploaded files and
 * posts it, returning JSON that points back to Index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Employee;
using CYRODOR.OHMS.Employee.Controllers;
using OHMS.Employee.Interface;
using OHMSEmployee.Models;
using Microsoft.AspNetCore.Authorization;
namespace OHMSEmployee.Controllers
{
    [Authorize]

    public class NotificationController : BaseController
    {
        private readonly ApiMethods api;


        private IConfiguration Config { get; }

        public NotificationController(IConfiguration config, ApiMethods api)

        {
            Config = config;
            this.api = api;
        }



        /// <summary>
        /// Only leave types are loaded here; the notification lists come from the EmpReceived and
        /// EmpReplied partial actions.
        /// </summary>
        public async Task<ActionResult> Index()
        {
            var model = new NotificationViewModel
            {
                Lleavetype = await api.GetLeaveTypesAsync(true)
            };
            return View(model);
        }

        public async Task<ActionResult> EmpReceived(string sort, int? page, int? groupId)
        {
            return await EmployeeNotifications(sort, true, page, groupId);
        }

        public async Task<ActionResult> EmpReplied(string sort, int? page, int? groupId)
        {
            return await EmployeeNotifications(sort, false, page, groupId);
        }
        /// <summary>
        /// Both list actions share this method, with isInbox choosing which list the API returns
        /// and which partial renders it. Defaults are a page size of 10 (or NotificationPageSize),
        /// newest first by createddate_desc, and page 1. groupid filters by leave type and is
        /// stored back on the model so the dropdown keeps its selection.
        /// </summary>
        public async Task<ActionResult> EmployeeNotifications(string sort, bool isInbox, int? page, int? groupid)
        {
                       
            var pageSize = 10;
            if (Config["NotificationPageSize"] != null)
            {
                pageSize = Convert.ToInt16(Config["NotificationPageSize"]);
            }

            if (string.IsNullOrEmpty(sort))
            {
                sort = "createddate_desc";
            }

            int pageNumber = page ?? 1;


            NotificationViewModel model = await api.GetPagedNotificationsAsync(sort, isInbox, pageSize, pageNumber, groupid, User.Identity.Name);
            model.Lleavetype = await api.GetLeaveTypesAsync(true);
            model.LeaveTypeId = groupid;



            return PartialView(isInbox ? "EmpReceived" : "EmpReplied", model);



        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Create(CreateNotificationViewModel vMNotification)
        {

            // The receiver is always replaced server-side: with this fixed distribution value for
            // new messages and, further down, with the original sender for replies.
            vMNotification.Notification.Receiver = "appsdevteam@agency.example";


            if (!vMNotification.LeaveTypeId.HasValue)
            {
                ModelState.AddModelError("vMNotification.Receiver", "The Application Name is required");
            }

            if (string.IsNullOrEmpty(vMNotification.Notification.Message))
            {
                ModelState.AddModelError("vMNotification.Notification.Message", "Message is  required");
            }

            // Each non-null upload is checked for an allowed extension and for a size of at most
            // 7,048,000 bytes. Either failure adds a model error and a TempData message.
            foreach (var file in vMNotification.NotificationFile)
            {
                if (file != null)
                {
                    var extensionType = Path.GetExtension(file.FileName);
                    var extensioncheck = CheckFileExtension(extensionType);
                    if (!extensioncheck)
                    {
                        TempData["ErrorMessage"] = "Only the below file types are allowed. .pdf, .doc, .docx, .jpg";
                        ModelState.AddModelError("vMNotification.FileName", "Only the below file types are allowed. .pdf, .doc, .docx, .jpg");
                        vMNotification.ModelError = "true";
                    }
                    if (file.Length > 7048000L)
                    {
                        TempData["ErrorMessage"] = "File size must not exceed 7MB";
                        ModelState.AddModelError("vMNotification.FileName", "File size must not exceed 7MB");
                    }
                }
            }




            // Receiver is set by the server, so any binding error for it is dropped before the
            // validity check.
            ModelState.Remove("Notification.Receiver");

            // On errors the distribution list is reloaded, since it is not posted back, and the
            // form partial is returned for redisplay.
            if (!ModelState.IsValid)//Error Ur gonna show again views
            {
                vMNotification.EMailDistributions = await api.GetAppGroupEmailsAsync();
                vMNotification.ModelError = "true";
                return PartialView("_Create", vMNotification);

            }
            else
            {
                vMNotification.Notification.Sender = User.Identity?.Name;
                vMNotification.Notification.CreatedDate = DateTime.Now;
                vMNotification.Notification.ModifiedDate = DateTime.Now;
                vMNotification.Notification.UserId = User.Identity?.Name;
                vMNotification.Notification.ApplicationGroupId = vMNotification.LeaveTypeId;//dropdown int value
                vMNotification.Notification.EIN = User.Identity?.Name;

                // A posted Sender marks a reply, and the reply goes back to that original sender.
                // NotificationStringValue holds the original id, e.g. "42" from the GET Create.
                // For a reply to a sent item that value is null and Convert.ToInt32 yields 0.
                if (!string.IsNullOrEmpty(vMNotification.Sender))
                {

                    vMNotification.Notification.PreviousNotificationId = Convert.ToInt32(vMNotification.NotificationStringValue);
                    vMNotification.Notification.Receiver = vMNotification.Sender;
                }


                if (vMNotification.Notification.NotificationFile != null)
                {
                    List<NotificationAttachment> fileset = new List<NotificationAttachment>();


                    foreach (var attachedfile in vMNotification.NotificationFile)
                    {
                        if (attachedfile != null)
                        {
                            NotificationAttachment fileobj = new NotificationAttachment();
                            fileobj.FileName = Path.GetFileName(attachedfile.FileName);
                            // Each file is read fully into memory; the earlier size check keeps
                            // the length well within the int cast.
                            var reader = attachedfile.OpenReadStream();

                            var binaryReader = new BinaryReader(reader);
                            var filedata = binaryReader.ReadBytes((int)reader.Length);
                            fileobj.FileData = filedata;
                            fileobj.CreatedBy = User.Identity?.Name;
                            fileobj.CreatedDate = DateTime.Now;
                            fileobj.DocStatus = true;
                            fileset.Add(fileobj);


                        }

                    }

                    // The document list is set only when at least one file was read.
                    if (fileset.Count > 0)
                    {
                        vMNotification.Notification.NotificationDocumentList = fileset;
                    }

                }
                var response = await api.PostNotificationAsync(vMNotification);

                // A failed post returns the API's status code as is. Success returns JSON with the
                // Index URL for the client to navigate to.
                if (response.IsSuccessStatusCode)
                {
                    TempData["CreateNotification"] = "Notification has been created and send successfully";
                }
                else
                {
                    return StatusCode((int)response.StatusCode);
                }
                return Json(new { success = true, urlAction = Url.Action("Index", "Notification") });
            }
        }


        /// <summary>
        /// Compares in lowercase, so .PDF passes. .jpeg is accepted as well as the four types named
        /// in the error message, and a name without an extension fails.
        /// </summary>
        private static bool CheckFileExtension(string extension)
        {
            switch (extension.ToLower())
            {
                case ".pdf":
                case ".docx":
                case ".doc":
                case ".jpeg":
                case ".jpg":
                    return true;
                default:
                    return false;
            }
        }



        /// <summary>
        /// Works like Details but skips the update call, so opening the notification here leaves
        /// its stored state unchanged while still loading attachments.
        /// </summary>
        public async Task<ActionResult> DetailsNoUpdate(Notification notification)
        {

            if (notification == null || notification.NotificationId == 0)
            {
                return new StatusCodeResult((int)HttpStatusCode.BadRequest);
            }

            await MarkReadAsync(notification, false);

            return PartialView("_Details", notification);
        }

        public async Task<ActionResult> Details(Notification notification)
        {

            if (notification == null || notification.NotificationId == 0)
            {
                return new StatusCodeResult((int)HttpStatusCode.BadRequest);
            }

            await MarkReadAsync(notification);

            return PartialView("_Details", notification);
        }

        /// <summary>
        /// With IsReadUpdate true the notification is sent back to the API first. In both cases its
        /// attachments are then fetched by id and replace NotificationDocumentList.
        /// </summary>
        private async Task MarkReadAsync(Notification notification, bool IsReadUpdate = true)
        {

            if (IsReadUpdate)
            {
                await api.UpdateNotificationAsync(notification);
            }

            notification.NotificationDocumentList = await api.GetNotificationAttachmentsAsync(notification.NotificationId);
        }

        /// <summary>
        /// CreateNew and CreateInbox both pass false and so behave the same.
        /// </summary>
        public async Task<ActionResult> CreateNew(Notification previousNotification = null) //When user clicks on reply or forward
        {


            return await Create(false, previousNotification);

        }
        public async Task<ActionResult> CreateInbox(Notification previousNotification = null) //When user clicks on reply or forward
        {

            return await Create(false, previousNotification);

        }

        /// <summary>
        /// Replies to a sent item copy its content but record no previous id and do not mark it
        /// read.
        /// </summary>
        public async Task<ActionResult> CreateSent(Notification previousNotification = null) //When user clicks on reply or forward
        {

            return await Create(true, previousNotification);

        }

        /// <summary>
        /// Builds the compose form. For an inbox item with a positive id it copies subject, sender,
        /// receiver and leave type, stores the id, quotes the old message and marks it read; e.g.
        /// id 42 gives PreviousNotificationValue ";;42" and NotificationStringValue "42". For a
        /// sent item it copies the same fields without the id or the read update. Otherwise the
        /// form starts blank.
        /// </summary>
        public async Task<ActionResult> Create(bool isSentReply, Notification previousNotification = null) //When user clicks on reply or forward
        {

            //Below param isSentReply  check is not to change reply content in case of reply to sent items.
            CreateNotificationViewModel createNotificationViewModel = new CreateNotificationViewModel();

            if (!isSentReply && previousNotification != null && previousNotification.NotificationId > 0)
            {
                createNotificationViewModel.Notification.Subject = previousNotification.Subject;

                createNotificationViewModel.PreviousNotificationValue = string.Format("{0};{1}", ";", Convert.ToString(previousNotification.NotificationId));
                createNotificationViewModel.NotificationStringValue = createNotificationViewModel.PreviousNotificationValue.TrimStart(';');

                createNotificationViewModel.Sender = previousNotification.Sender;
                createNotificationViewModel.Receiver = previousNotification.Receiver;
                createNotificationViewModel.LeaveTypeId = previousNotification.ApplicationGroupId;


                // NotificationDate shows CreatedDate converted from UTC to local time, while the
                // quoted header below prints CreatedDate without conversion.
                var newDate = TimeZoneInfo.ConvertTimeFromUtc(previousNotification.CreatedDate, TimeZoneInfo.Local);
                createNotificationViewModel.NotificationDate = Convert.ToString(newDate);
                // The body starts with blank lines for the new text, then a dashed line with the
                // received date, then the original message.
                createNotificationViewModel.Notification.Message =
                string.Format("{0} \n  \n  \n {1}, {2} ,\n {3} \n {4} ", string.Empty,  "----------Below message received on  ", previousNotification.CreatedDate.ToString(), "-------------------", previousNotification.Message);
                createNotificationViewModel.PreviousMessage = previousNotification.Message;

                await MarkReadAsync(previousNotification);
            }
            else if (isSentReply && previousNotification != null)
            {
                createNotificationViewModel.Notification.Subject = previousNotification.Subject;
                createNotificationViewModel.Sender = previousNotification.Sender;
                createNotificationViewModel.Receiver = previousNotification.Receiver;
                createNotificationViewModel.LeaveTypeId = previousNotification.ApplicationGroupId;

                var newDate = TimeZoneInfo.ConvertTimeFromUtc(previousNotification.CreatedDate, TimeZoneInfo.Local); 
                createNotificationViewModel.NotificationDate = Convert.ToString(newDate);
                createNotificationViewModel.Notification.Message =
                    string.Format("{0} \n  \n  \n {1}, {2} ,\n {3} \n {4} ", string.Empty, "----------Below message received on  ", previousNotification.CreatedDate.ToString(), "-------------------", previousNotification.Message);
                createNotificationViewModel.PreviousMessage = previousNotification.Message;

            }
            // Distribution emails are loaded for every form, and the attachment list starts empty.
            createNotificationViewModel.EMailDistributions = await api.GetAppGroupEmailsAsync();
            createNotificationViewModel.NotificationFile = new List<Microsoft.AspNetCore.Http.IFormFile>();
            createNotificationViewModel.Notification.UserId = User.Identity?.Name;
            return PartialView("_Create", createNotificationViewModel);
        }


        /// <summary>
        /// Downloads a stored attachment. The content type is looked up from the file name, and
        /// Content-Disposition with Inline false tells the browser to save the file under that
        /// name. A null result returns 404 with the error message.
        /// </summary>
        public async Task<ActionResult> ViewCaseAttachment(int notiAttachmentId)
        {
            var download = await api.GetCaseAttachmentAsync(notiAttachmentId);

            if (download != null)
            {
                string fileName = download.FileName;
                string contentType = MimeTypes.GetMimeType(fileName);

                System.Net.Mime.ContentDisposition cd = new System.Net.Mime.ContentDisposition
                {
                    FileName = fileName,

                    Inline = false,
                };
                Response.Headers.Add("Content-Disposition", cd.ToString());


                return File(download.FileData, contentType);
            }
            else
            {
                ViewBag.Message = "There is an error in the download process. Please try again.";
                return NotFound(ViewBag.Message);
            }
        }
    }
}

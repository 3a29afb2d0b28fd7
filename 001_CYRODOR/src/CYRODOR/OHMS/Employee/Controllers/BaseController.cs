/*
 * Shared base for the employee controllers: it exposes the signed-in user's name and FullName
 * claim, sends requests that carry no claims to the login action before any action runs, and
 * checks and converts uploaded attachments. ValidateAttachments records errors in ModelState,
 * while CopyAttachmentsIntoModel reads each non-null upload into an AbsWorkFlowAttachment without
 * checking it, so extension and size checks come only from the former.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Configuration;
using CYRODOR.OHMS.Employee.Models;
using CYRODOR.OHMS.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.IO;
using CYRODOR.OHMS.Domain.Entities.SickLeave;

namespace CYRODOR.OHMS.Employee.Controllers
{
    public class BaseController : Controller
    {
        #region Properties & Fields 

        protected string employeeEIN
        {
            // Null when the request has no identity.
            get { return User.Identity?.Name; }
        }

        protected string employeeName
        {
            // Requires a FullName claim on the current user; FindFirst returns null when it is
            // absent.
            get { return User.FindFirst("FullName").Value; }
        }

        #endregion

        public BaseController()
        {
        }
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // A claimless user gets a redirect result, which short-circuits the action;
            // base.OnActionExecuting still runs afterwards.
            if (context.HttpContext == null || context.HttpContext.User == null || context.HttpContext.User.Claims.Count() == 0)
            {
                context.Result = RedirectToAction("Login", "Account");
            }
            base.OnActionExecuting(context);
        }
 
        #region Helper Methods

        /// <summary>
        /// Validates incoming attachments
        /// </summary>
        /// <param name="model"></param>
        protected void ValidateAttachments(AttachmentViewModel model)
        {
            // A null collection or null entries are skipped, so an empty upload adds no errors.
            if (model.FileAttachments != null)
            {
                foreach (var file in model.FileAttachments)
                {
                    if (file != null)
                    {
                        // GetExtension includes the dot and returns an empty string for a name
                        // with no extension, which checkFileExtension rejects.
                        string fileExtension = System.IO.Path.GetExtension(file.FileName);
                        var isValid = checkFileExtension(fileExtension);
                        if (!isValid)
                        {
                            // Each failing file adds its own entry under the same "FileName" key,
                            // so two bad files give two errors.
                            ModelState.AddModelError("FileName", "Only the below file types are allowed. .pdf, .doc, .docx, .jpg, .jpeg");
                        }
                        // The limit is 7,048,000 bytes; a 7,100,000-byte .png adds both the type
                        // error and the size error.
                        if (file.Length > 7048000)
                        {
                            ModelState.AddModelError("FileName", "File Upload Error: 7mb file size limit exceeded.");
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Maps attachments to the abswork flow payload
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        protected List<AbsWorkFlowAttachment> CopyAttachmentsIntoModel(AttachmentViewModel model)
        {
            List<AbsWorkFlowAttachment> items = new List<AbsWorkFlowAttachment>();
            if (model.FileAttachments != null)
            {
                foreach (var file in model.FileAttachments)
                {
                    if (file != null)
                    {
                        AbsWorkFlowAttachment attachment = new AbsWorkFlowAttachment();
                        // GetFileName drops any directory part the client sent with the name.
                        attachment.FileName = System.IO.Path.GetFileName(file.FileName);
                        Stream fileStream = file.OpenReadStream();
                        BinaryReader binaryReader = new BinaryReader(fileStream);
                        // Reads the whole upload into memory; the stream length is cast to int.
                        byte[] bytes = binaryReader.ReadBytes((int)fileStream.Length);
                        attachment.FileData = bytes;
                        // Stamps each attachment with the signed-in user's name and local server
                        // time, and marks it as added.
                        attachment.CreatedBy = employeeEIN;
                        attachment.CreatedDate = DateTime.Now;
                        attachment.IsAdded = true;
                        items.Add(attachment);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Validates the attachment
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        private bool checkFileExtension(string extension)
        {
            bool isValid = false;
            // Lowercasing makes the match case-insensitive, so ".PDF" passes.
            string fileExtension = extension.ToLower();
            if (fileExtension == ".pdf" || fileExtension == ".docx" || fileExtension == ".doc" || fileExtension == ".jpeg" || fileExtension == ".jpg")
            {
                isValid = true;
            }
            return isValid;
        }
        #endregion
    }
}

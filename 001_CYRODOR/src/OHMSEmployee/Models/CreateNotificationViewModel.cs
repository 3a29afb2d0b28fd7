/*
 * Carries a notification being composed, plus two dropdowns derived from EMailDistributions: one
 * keyed by group email, and one keyed by group id with a placeholder first. Both return null while
 * EMailDistributions is unset. Both are rebuilt lazily on every read, so they follow later changes
 * to that collection.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using CYRODOR.OHMS.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace OHMSEmployee.Models
{
    public class CreateNotificationViewModel
    {
        private Notification _notification;

        /// <summary>
        /// The wrapped Notification's attachment list and the model-level NotificationFile both
        /// start as empty lists, so reading them right after construction yields empty lists rather
        /// than null.
        /// </summary>
        public CreateNotificationViewModel()
        {
            _notification = new Notification() { NotificationFile = new List<IFormFile>() };
            NotificationFile = new List<IFormFile>();
        }

        public Notification Notification
        {
            get { return _notification; }
            set { _notification = value; }
        }

        public IEnumerable<ApplicationGroup> EMailDistributions { get; set; }

        public IEnumerable<SelectListItem> SelectListItems
        {

            get
            {
                if (EMailDistributions == null)
                {
                    return null;
                }

                // A group with no email gets a null Value because of the null-conditional call.
                var item = EMailDistributions.Select(f => new SelectListItem
                {
                    Text = f.ApplicationGroupName,
                    Value = f.ApplicationGroupEmail?.ToString()
                });
                return item;


            }
        }


        public int? LeaveTypeId { get; set; }
        public IEnumerable<SelectListItem> LmoduleItems
        {
            get
            {
                if (EMailDistributions == null)
                {
                    return null;
                }
                var item = EMailDistributions.Select(f => new SelectListItem
                {
                    Value = f.ApplicationGroupId.ToString(),
                    Text = f.ApplicationGroupName
                });

                // The "- Please Select -" entry, with an empty value, is placed before the groups;
                // for example, groups A and B give three options.
                return DefaultItems.Concat(item);
            }
        }
        public IEnumerable<SelectListItem> DefaultItems
        {
            get
            {
                // A new single-item sequence is created on each read, so changes to one returned
                // item do not carry over to the next read.
                return Enumerable.Repeat(new SelectListItem
                {
                    Value = "",
                    Text = "- Please Select -"
                }, 1);


            }
        }
        public string PreviousNotificationValue { get; set; }
        public string Sender { get; set; }
        public string Receiver { get; set; }
        public string NotificationDate { get; set; }
        public string PreviousMessage { get; set; }
        public string NotificationStringValue { get; set; }
        public string ModelError { get; set; }
        public IEnumerable<IFormFile> NotificationFile { get; set; }

        public List<NotificationAttachment> NotificationDocumentList { get; set; }
    }
}

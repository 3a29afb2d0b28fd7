/*
 * Defines two notification list models. The user model has a paged list, an unread count and an
 * optional leave-type filter. The administrator model has separately paged inbox and outbox lists,
 * each with its own PagingInfo.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using CYRODOR.OHMS.Domain.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using X.PagedList;

namespace OHMSEmployee.Models
{
    public class NotificationViewModel
    {

        public PagingInfo PagingInfo { get; set; }
        public IPagedList<Notification> NotificationList { get; set; }
        public int UnReadMessageCount { get; set; }

        //a set of leave types the login user has access
        public List<ApplicationGroup> Lleavetype { get; set; }

        //a particular leaveType after user selection
        public Int32? LeaveTypeId { get; set; }

        public string type { get; set; }

        public IEnumerable<SelectListItem> LmoduleItems
        {

            get
            {
                // Returns null, rather than a lone "All" option, while Lleavetype is unset.
                if (Lleavetype == null) { return null; }
                var item = Lleavetype.Select(f => new SelectListItem
                {
                    Value = f.ApplicationGroupId.ToString(),
                    Text = f.ApplicationGroupName
                });

                // The "All" option, with value "0", is placed first, so picking it binds 0 to
                // LeaveTypeId rather than leaving it null.
                return DefaultItems.Concat(item);
            }
        }

        public IEnumerable<SelectListItem> DefaultItems
        {
            get
            {
                // Each read creates a fresh one-item sequence.
                return Enumerable.Repeat(new SelectListItem
                {
                    Value = "0",
                    Text = "All"
                }, 1);


            }
        }

        public NotificationViewModel()
        {

        }
    }

    public class AdminNotificationViewModel
    {
        public AdminNotificationViewModel()
        { }

        public PagingInfo PagingInboxInfo { get; set; }
        public IPagedList<Notification> ReceivedNotificationList { get; set; }
        public int UnReadMessageCount { get; set; }
        /// <summary>
        /// Inbox and outbox keep independent paging metadata, so each list can be on a different
        /// page.
        /// </summary>
        public PagingInfo PagingOutboxInfo { get; set; }
        public IPagedList<Notification> SentNotificationList { get; set; }

       

    }
}

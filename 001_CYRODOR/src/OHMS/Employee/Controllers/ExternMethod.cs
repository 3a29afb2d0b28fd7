using Microsoft.AspNetCore.Mvc.Routing;
using System;

namespace OHMS.Employee.Controllers
{
    public static class ExternMethod
    {
        /// <summary>
        /// Converts DateTime to DateOnly using date portion of DateTime
        /// </summary>
        /// <param name="datetime">DateTime</param>
        /// <returns>DateOnly datatime </returns>
        public static DateOnly ToDateOnly(this DateTime datetime)
        {
            // Drops the time of day without converting time zones. Both local and UTC values keep
            // their own calendar date.
            return DateOnly.FromDateTime(datetime);
        }
    }
}

using System;

namespace CYRODOR.OHMS.Employee.Helpers
{
    public static class Extensions
    {
        /// <summary>
        /// Extension-Method which Convert TimeSpan to 12 hours format. 
        /// As of Linq Query cannot convert TimeSpan to DateTime. 
        /// operations on a collection cannot be done using Linq.
        /// Workaround to achieve the purpose. Calling the method seperetly on the TimeSpan value.
        /// ex: Start Time is Null - display Empty String.
        /// ex: Start Time is 10:45:00 - Display it as Simple DataTime ie., 10:45 AM.
        /// </summary>
        /// <param name="time"></param>
        /// <returns> Simple DateTime hh:mm tt</returns>
        public static string To12HourFormat(this TimeSpan? time)
        {
            // A null time gives an empty string, so a blank cell shows rather than a time.
            if (!time.HasValue)
            {
                return string.Empty;
            }

            // Uses today's date only as a carrier for the time. For example, 14:05 becomes "02:05
            // PM". A span of a day or more rolls into the next day and shows only its time part.
            var datetimeInput = DateTime.Today.Add(time.Value);
            return datetimeInput.ToString("hh:mm tt");
        }
    }
}

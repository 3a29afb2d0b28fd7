/*
 * Holds the error page's request id, shown only when non-empty.
 */
namespace OHMS.Employee.Core.Models
{
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
    }
}

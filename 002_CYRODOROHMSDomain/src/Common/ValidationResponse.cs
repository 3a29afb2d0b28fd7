namespace CYRODOR.OHMS.Domain.Common
{
    /// <summary>
    /// The back end's answer to an absence availability check: an overall status and one row per
    /// requested day.
    /// </summary>
    public class ValidationResponse
    {
        public int StatusCode { get; set; }
        public string StatusDescription { get; set; } = string.Empty;
        public IEnumerable<ValidateLeaveResponse> ValidateLeaveResponseTable { get; set; } = new List<ValidateLeaveResponse>();
    }
}

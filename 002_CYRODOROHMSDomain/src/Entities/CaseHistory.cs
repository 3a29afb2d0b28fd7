namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// One step in the life of an FMLA case: its status at that time, who made it and when.
    /// </summary>
    public class CaseHistory
    {
        public int CaseHistoryId { get; set; }
        public int LeaveId { get; set; }
        public string Status { get; set; }
        public string Comments { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
    }
}

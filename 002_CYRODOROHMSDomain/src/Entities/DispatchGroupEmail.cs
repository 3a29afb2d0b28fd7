/*
 * Keyed by department id, so each department holds one dispatch group email and one manager email.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class DispatchGroupEmail
    {
        [Key]
        public int DepartmentID { get; set; }
        public string DispatchGroupsEmail { get; set; }
        public string ManagerEmail { get; set; }
    }
}

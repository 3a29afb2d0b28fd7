/*
 * Pairs a user name with a department string, one row per ApplicationUserDeptID.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class ApplicationUserDept
    {
        [Key]
        public int ApplicationUserDeptID { get; set; }
        public string UserName { get; set; }
        public string Dept { get; set; }
    }
}

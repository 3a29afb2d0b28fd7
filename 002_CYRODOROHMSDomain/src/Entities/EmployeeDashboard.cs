/*
 * Holds one application group's total, active leave and balance hours; it has no key or mapping
 * attributes.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class EmployeeDashboard
    {
        public string ApplicationGroupName { get; set; }

        public decimal TotalHours { get; set; }

        public int? ActiveLeaveHours { get; set; }

        public int? BalanceHours { get; set; }

    }
}

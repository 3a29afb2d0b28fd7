/*
 * Carries one integer, TotalRecordCount, as a single-value result shape.
 */
namespace CYRODOR.OHMS.Domain.Entities;

public class LRDashboardDetailsCount
{
	public int TotalRecordCount { get; set; }
}

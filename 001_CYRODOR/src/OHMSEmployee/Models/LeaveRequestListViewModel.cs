/*
 * Wraps one EmployeeFMLBalances object for a view; the empty constructor leaves it null.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using CYRODOR.OHMS.Domain.DTO;
using System.ComponentModel.DataAnnotations;
using X.PagedList;

namespace OHMSEmployee.Models
{
    public class LeaveRequestListViewModel
    {
        public EmployeeFMLBalances EmployeeFMLBalances { get; set; }

        public LeaveRequestListViewModel()
        {

        }
    }
}

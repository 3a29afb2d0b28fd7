/*
 * Carries one employee's balance figures; apart from the one bool flag, every member is a string
 * defaulting to "", so any arithmetic needs parsing that copes with an empty value.
 */
using System.Linq.Expressions;
using System.Net.Mail;
using System.Security.AccessControl;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class EmployeeFMLBalances
    {
        public string mdotein { get; set; } = "";
        public string stservdate { get; set; } = "";
        public bool FMC_Status { get; set; }
        public string Hrs_Wrkd { get; set; } = "";
        public string FML_Bal { get; set; } = "";
        public string FML_Bal_Days { get; set; } = "";
        public string FMC_Bal { get; set; } = "";
        public string FMC_Bal_Days { get; set; } = "";
    }
}

/*
 * Bundles two record lists with a decimal Sum and Balance; nothing here computes those totals from
 * the lists.
 */
using System.Collections.Generic;

namespace CYRODOR.OHMS.Domain.Entities
{
    public class Employee_atlog
    {
        public List<FMLTS_atlog> employeeatlog { get; set; }
        public List<FMLTS_hist_grs> employeehistgrs { get; set; }
        public decimal Sum { get; set; }
        public decimal Balance { get; set; }


    }
}

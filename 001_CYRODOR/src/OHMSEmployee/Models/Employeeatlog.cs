/*
 * Groups a leave limit, a summed amount and a balance with a date string and two record lists. The
 * date defaults to empty, while both lists stay null until assigned.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace OHMSEmployee.Models
{
    public class Employeeatlog
    {

        public decimal LeaveLimit { get; set; }
        public decimal Sum { get; set; }
        public decimal Balance { get; set; }
        public string date { get; set; } = string.Empty;
        public List<FMLTS_atlog> atlog { get; set; }

        public List<FMLTS_hist_grs> hrslog { get; set; }


    }
}

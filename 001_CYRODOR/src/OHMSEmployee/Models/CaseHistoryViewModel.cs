/*
 * Pairs a leave id with its case history entries. The constructor leaves CaseHistory null until a
 * caller assigns it.
 */
using System;
using System.Collections.Generic;
using CYRODOR.OHMS.Domain.Entities;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Http;


namespace OHMSEmployee.Models
{
    public class CaseHistoryViewModel
    {
        public Int32 LeaveId { get; set; }
        public List<CaseHistory> CaseHistory { get; set; }

        public CaseHistoryViewModel()
        {

        }
    }
   
}

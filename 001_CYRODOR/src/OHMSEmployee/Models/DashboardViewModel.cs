/*
 * Defines three view models: one with leave balances, a validated date range and calendar data;
 * one with a date range and a payroll number; and a plain text/value pair for dropdowns.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYRODOR.OHMS.Domain.Entities;

namespace OHMSEmployee.Models
{
    public class DashboardViewModel
    {
        public decimal FMLABalance { get; set; }
        public decimal SickLeaveBalance { get; set; }
        public decimal VacationBalance { get; set; }
        public decimal PersonalLeaveBalance { get; set; }

        public EmpLeaveBalanceDashboard EmployeeDashboardsblHrs { get; set; }

        /// <summary>
        /// Required fails validation while the value is null. DisplayFormat applies MM/dd/yyyy in
        /// edit fields as well as in display, and Column maps the value to a date-only column.
        /// </summary>
        [Required(ErrorMessage = "From date cannot be empty and should be a valid date")]
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public Nullable<System.DateTime> StartDate { get; set; }

        [Required(ErrorMessage = "To date cannot be empty and should be a valid date")]
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public Nullable<System.DateTime> EndDate { get; set; }

        public List<string> CalenderDates { get; set; }

        public string CalenderText { get; set; }


    }


    /// <summary>
    /// Applies the same date-range rules as DashboardViewModel and adds a payroll number.
    /// </summary>
    public class FMLCalendar
    {

        [Required(ErrorMessage = "From date cannot be empty and should be a valid date")]
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public Nullable<System.DateTime> StartDate { get; set; }

        [Required(ErrorMessage = "To date cannot be empty and should be a valid date")]
        [Column(TypeName = "date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        public Nullable<System.DateTime> EndDate { get; set; }

        /// <summary>
        /// The payroll number is mandatory, and StringLength caps it at six characters, so a
        /// seventh character fails validation.
        /// </summary>
        [Required(ErrorMessage = "EIN cannot be empty")]
        [StringLength(6)]
        public string PayrollNo { get; set; }


    }

    /// <summary>
    /// Both members start as empty strings rather than null.
    /// </summary>
    public class DropDownModel
    {
        public string Text { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
    }


}

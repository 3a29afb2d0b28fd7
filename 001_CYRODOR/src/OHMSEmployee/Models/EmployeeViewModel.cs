/*
 * Collects employee identity, address, job and FMLA case fields, uploaded case and application
 * files, and a search-field dropdown in one form model. Most text fields, including date-like ones
 * such as RECEIPT_DATE, are strings that default to empty, so views render blanks instead of null.
 * DateOfBirth, CLOSED_DATE and DOT_CERT_DATE are nullable DateTime values instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace OHMSEmployee.Models
{
    public class EmployeeViewModel
    {
        [Display(Name = "SearchBy")]

        public string SearchBy { get; set; } = string.Empty;

        public int RecID { get; set; }

        public string LAST_NAME { get; set; } = string.Empty;

        public string FIRST_NAME { get; set; } = string.Empty;

        [Display(Name = "JALLETEC-EIN")]
        public string EIN { get; set; } = string.Empty;

        public DateTime? DateOfBirth { get; set; }
        public string DEPT_NUMBER { get; set; } = string.Empty;

        public string PRN { get; set; } = string.Empty;

        public string BADGE { get; set; } = string.Empty;

        public string REASON_FOR_FMLA { get; set; } = string.Empty;

        public string JobDescription { get; set; } = string.Empty;
        public string Department { get; set; } = string.Empty;

        public string StreetAddr { get; set; } = string.Empty;

        public string City { get; set; } = string.Empty;

        public string State { get; set; } = string.Empty;

        public string Zipcode { get; set; } = string.Empty;

        public string JobFunctions { get; set; } = string.Empty;
        public string ILLNESS { get; set; } = string.Empty;

        public string RECEIPT_DATE { get; set; } = string.Empty;

        public string ELIG_START_DATE { get; set; } = string.Empty;

        public string ELIG_END_DATE { get; set; } = string.Empty;

        public string END_DATE_NOTE { get; set; } = string.Empty;

        public string FREQUENCY_DURATION { get; set; } = string.Empty;

        public string APPROVED { get; set; } = string.Empty;

        public string LETTER_DATE { get; set; } = string.Empty;

        public string FMLA_STATUS { get; set; } = string.Empty;

        public string ELIGIBILITY_LETTER_DATE { get; set; } = string.Empty;

        public string RETURN_DATE { get; set; } = string.Empty;

        public string REASON_FOR_RETURNING_APP { get; set; } = string.Empty;

        public string REASON_FOR_DENIAL { get; set; } = string.Empty;

        public string COMMENTS { get; set; } = string.Empty;

        public string FMLA_TYPE { get; set; } = string.Empty;

        public string CASE_FILENAME { get; set; } = string.Empty;

        /// <summary>
        /// File contents are raw byte arrays paired with the name fields above them. Unlike the
        /// strings, they start as null.
        /// </summary>
        public byte[] CASE_FILEDATA { get; set; }

        public string APPLNFORM_FILENAME { get; set; } = string.Empty;

        public byte[] APPLNFORM_FILEDATA { get; set; }

        /// <summary>
        /// These dates are nullable, so a case with no closing or DOT certification date can be
        /// held without a placeholder value.
        /// </summary>
        public DateTime? CLOSED_DATE { get; set; }
        public DateTime? DOT_CERT_DATE { get; set; }
        public List<SelectListItem> ParameterList { get; set; }

        /// <summary>
        /// Builds the search-field dropdown: a preselected "- Select -" placeholder with an empty
        /// value, then First Name, Last Name, PRN and Case ID, each of which posts its own label as
        /// its value.
        /// </summary>
        public EmployeeViewModel()
        {
            // A collection initializer seeds the placeholder, so it is the first option.
            List<SelectListItem> parameterlist = new List<SelectListItem>()
            {
                new SelectListItem { Text = "- Select -", Value = "", Selected = true }
            };

          
            var firstName = "First Name";
            var lastName = "Last Name";
            var prn = "PRN";
            var caseId = "Case ID";

            parameterlist.Add(new SelectListItem { Text = firstName, Value = firstName });
            parameterlist.Add(new SelectListItem { Text = lastName, Value = lastName });
            parameterlist.Add(new SelectListItem { Text = prn, Value = prn });
            parameterlist.Add(new SelectListItem { Text = caseId, Value = caseId });

            // ToList copies the list, so ParameterList is a separate List from the local one used
            // to build it.
            ParameterList = parameterlist.ToList();
        }

    }
}

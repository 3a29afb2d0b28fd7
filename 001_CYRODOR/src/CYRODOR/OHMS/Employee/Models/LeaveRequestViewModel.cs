/*
 * Backs the FMLA leave request form. It holds provider selection, signature and authorization,
 * employee and leave request records, a paged dashboard list, and the dependent, childbirth,
 * child-care, eligibility and military-family fields. Dropdowns for leave reasons, supervisors and
 * relations are built on each read from their source lists. Each dropdown is headed by a "- Please
 * Select -" entry with an empty value and is null while its list is unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using X.PagedList;
using CYRODOR.OHMS.Domain.Entities;
using OHMSEmployee.Models;
using CYRODOR.OHMS.Domain.DTO;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace CYRODOR.OHMS.Employee.Models
{
    public class LeaveRequestViewModel
    {
        public LeaveRequestViewModel()
        {
        }
        public int? ProviderLst { get; set; }
        public List<Provider> ProviderDetailsLst { get; set; }
        public ProviderDetailsDTO ProviderDetails { get; set; }
        public AddProviderViewModel AddProvider { get; set; }

        public LeaveRequest Lr { get; set; }
        public string Signature { get; set; }
        public bool Authorization { get; set; }

        /// <summary>
        /// Nullable, so Required reports an empty Date Signed. ApplyFormatInEditMode makes edit
        /// inputs also show month, day and four-digit year.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        [Display(Name = "Date Signed")]
        [Required(ErrorMessage = "Please enter Date Signed")]
        public DateTime? DateSigned { get; set; }

        public EmployeeDetail Ed { get; set; }

        public IPagedList<LRDashboardDetails> LeaveRequestList { get; set; }

        public Provider Pd { get; set; }

        public bool? Selected { get; set; }

        /// <summary>
        /// A string, so Required passes for any non-empty submitted value. Its message mentions the
        /// eligibility dates, but only this field is checked by it.
        /// </summary>
        [Required(ErrorMessage = "Please select one option from Part III and enter Eligibility StartDate and EndDate")]
        public string LeaveRequestTypeId { get; set; }
        
        public int? UnReadMessageCount { get; set; }

        /// <summary>
        /// Unlike the date fields below, this format lacks ApplyFormatInEditMode, so edit inputs
        /// use the default date format rather than MM/dd/yyyy.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? ExpectedDueDate { get; set; }

        public DateTime? CareofChildDate { get; set; }
        
        public DateTime? Dependent_DOB { get; set; }
        
        public string Illness { get; set; }
        public int? LeaveReasonId { get; set; }
        public List<LeaveReason> LReasonLst { get; set; }
        public List<string> SupervisorList { get; set; }
        /// <summary>
        /// Yields the placeholder followed by one item per reason, with ReasonId as value and
        /// ReasonName as text. For example, two reasons give three items.
        /// </summary>
        public IEnumerable<SelectListItem> LReasonItems
        {
            get
            {
                return LReasonLst == null ? null :
                    DefaultLReasonItems?.Concat(LReasonLst.Select(f => new SelectListItem
                    {
                        Value = f.ReasonId.ToString(),
                        Text = f.ReasonName
                    }));
            }
        }

        /// <summary>
        /// Built fresh on each read, so editing a returned placeholder does not change later reads.
        /// </summary>
        public IEnumerable<SelectListItem> DefaultLReasonItems
        {
            get
            {
                return Enumerable.Repeat(new SelectListItem
                {
                    Value = "",
                    Text = "- Please Select -"
                }, 1);
            }
        }

        /// <summary>
        /// Each supervisor string serves as both value and text, so duplicate strings in
        /// SupervisorList produce duplicate items.
        /// </summary>
        public IEnumerable<SelectListItem> LSupervisorItem
        {
            get
            {
                return SupervisorList == null ? null :
                    DefaultSupervisorItems?.Concat(SupervisorList.Select(f => new SelectListItem
                    {
                        Value = f,
                        Text = f
                    }));
            }
        }

        public IEnumerable<SelectListItem> DefaultSupervisorItems
        {
            get
            {
                return Enumerable.Repeat(new SelectListItem
                {
                    Value = "",
                    Text = "- Please Select -"
                }, 1);
            }
        }

        public List<Relation> RelationLst { get; set; }

        /// <summary>
        /// Same pattern as the reason list, keyed by RelationId with RelationName as text.
        /// </summary>
        public IEnumerable<SelectListItem> RelationItems
        {
            get
            {
                return RelationLst == null ? null :
                    DefaultRelationItems?.Concat(RelationLst.Select(f => new SelectListItem
                    {
                        Value = f.RelationId.ToString(),
                        Text = f.RelationName
                    }));
            }
        }

        public IEnumerable<SelectListItem> DefaultRelationItems
        {
            get
            {
                return Enumerable.Repeat(new SelectListItem
                {
                    Value = "",
                    Text = "- Please Select -"
                }, 1);
            }
        }

        /// <summary>
        /// RegularExpressionAttribute must match the whole value, so only letters, digits, spaces,
        /// periods, ampersands, apostrophes and hyphens pass. "O'Neil-Smith" is accepted, and
        /// "Anne_Marie" fails on the underscore. Empty input is left to Required, and StringLength
        /// caps the name at 50 characters.
        /// </summary>
        [StringLength(50, ErrorMessage = "Dependent First Name cannot exceed 50 charcters")]
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Dependent First Name")]
        [Required(ErrorMessage = "Please enter Dependent First Name")]
        public string DependentFirst_Name { get; set; }

        [StringLength(50, ErrorMessage = "Dependent Last Name cannot exceed 50 characters")]
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Dependent Last Name")]
        [Required(ErrorMessage = "Please enter Dependent Last Name")]
        public string DependentLast_Name { get; set; }
        
        /// <summary>
        /// The property name and its label differ: this field is shown as the dependent's date of
        /// birth, and the validation messages use that label.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        [Display(Name = "Dependent's Date of Birth")]
        [Required(ErrorMessage = "Please enter Dependent DOB")]
        public DateTime? Reason_ImpactDate { get; set; }
        
        [Display(Name = "Expected Due Date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        [Required(ErrorMessage = "Please enter Expected Due Date")]
        public DateTime? ChildBirthDt { get; set; }
        
        [Display(Name = "Child Care Begin Date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        [Required(ErrorMessage = "Please enter Date to Child Care Begin Date")]
        public DateTime? ChildCareDt { get; set; }
        
        /// <summary>
        /// Nullable int, so leaving the placeholder selected binds null and fails Required.
        /// </summary>
        [Required(ErrorMessage = "Please select Relationship")]
        public int? Relationship { get; set; }
        
        /// <summary>
        /// Required on these dates and names applies whenever this model is validated, whichever
        /// leave type LeaveRequestTypeId holds.
        /// </summary>
        [Display(Name = "Request Start Date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        [Required(ErrorMessage = "Please enter Requested Start Date")]
        public DateTime? Eligibility_StartDate { get; set; }
        
        [Display(Name = "Request End Date")]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        [Required(ErrorMessage = "Please enter Eligibility End Date")]
        public DateTime? Eligibility_EndDate { get; set; }

        /// <summary>
        /// The military fields use the same character rule. Their StringLength has no custom
        /// message, so the framework's default text appears when a value exceeds 50 characters.
        /// </summary>
        [StringLength(50)]
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Dependent First Name for Military Family(Exigency) Leave")]
        [Required(ErrorMessage = "Please enter Dependent First Name for Military Family(Exigency) Leave")]
        public string MFamilyDependentFirst_Name { get; set; }

        [StringLength(50)]
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Dependent Last Name for Military Family(Exigency) Leave")]
        [Required(ErrorMessage = "Please enter Dependent Last Name for Military Family(Exigency) Leave")]
        public string MFamilyDependentLast_Name { get; set; }

        [StringLength(50)]
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Dependent First Name for Military Care Giver Leave")]
        [Required(ErrorMessage = "Please enter Dependent First Name for Military Care Giver Leave")]
        public string MCareDependentFirst_Name { get; set; }

        [StringLength(50)]
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Dependent Last Name for Military Care Giver Leave")]
        [Required(ErrorMessage = "Please enter Dependent Last Name for Military Care Giver Leave")]
        public string MCareDependentLast_Name { get; set; }
    }

}

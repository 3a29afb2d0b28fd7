/*
 * Carries one provider's contact and license details, with validation for form input.
 * [RegularExpression] accepts a value only when the whole string matches, and it lets null or
 * empty values through, so [Required] decides whether a field may be blank; the optional Fax is
 * therefore checked only when it is filled in.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class ProviderDetailsDTO
    {
        public string ProviderStatus { get; set; } = "";
        public ProviderDetailsDTO()
        {

        }
        public int ProviderId { get; set; }
        
        public string? Addprovider { get; set; }
        
        /// <summary>
        /// Only letters, digits, spaces, period, ampersand, apostrophe and hyphen are allowed:
        /// "O'Neil-Ray Jr." passes, and "Ann_Lee" fails on the underscore.
        /// </summary>
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Provider First Name")]
        [StringLength(50)]
        [Required(ErrorMessage = "Please enter Provider First Name")]
        public string FirstName { get; set; }
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Provider Last Name")]
        [Required(ErrorMessage = "Please enter Provider Last Name")]
        [StringLength(50)]
        public string LastName { get; set; }
      
        public string? PracticeName { get; set; }
      
        /// <summary>
        /// Ten digits in groups of 3, 3 and 4, with optional parentheses around the first group and
        /// one optional '-', '.' or space after each group: "(555) 123-4567", "555.123.4567" and
        /// "5551234567" pass, and "555-1234" fails.
        /// </summary>
        [Required]
        [DataType(DataType.PhoneNumber)]
        [RegularExpression(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessage = "Enter a valid phone number")]
        [Display(Name = "Phone")]
        public string PhoneNo { get; set; }

        /// <summary>
        /// Uses the name character set plus '#' and ',', so "12 Main St., #4" passes.
        /// </summary>
        [RegularExpression("[0-9a-zA-Z  #.&',-]+$", ErrorMessage = "Enter a valid Address")]
        [StringLength(150)]
        [Required(ErrorMessage = "Please enter Provider Address")]
        public string Address { get; set; }
 
        [RegularExpression("[a-zA-Z  .&'-]+$", ErrorMessage = "Enter a valid City")]
        [Required(ErrorMessage = "Please enter Provider City")]
        public string City { get; set; }

        [Required]
        [StringLength(30)]
        [RegularExpression("[a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Provider State")]
        public string State { get; set; }

        /// <summary>
        /// Five digits with an optional hyphen and four more digits: "12345" and "12345-6789" pass,
        /// and "1234" fails; the ten-character cap fits the longer form.
        /// </summary>
        [StringLength(10)]
        [Required(ErrorMessage = "Please enter Provider Zip Code")]
        [RegularExpression(@"^\d{5}(-\d{4})?$", ErrorMessage = "Enter a valid Zipcode")]
        public string Zip { get; set; }

        [StringLength(50)]
        public string? Email { get; set; }
      
        [Display(Name = "FAX")]
        [DataType(DataType.PhoneNumber)]
        [RegularExpression(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessage = "Enter a valid fax number")]
        public string? Fax { get; set; }
      
        public int RemoveExistingProviderId { get; set; }
       
        public string? LicenseNo { get; set; }
        
        [StringLength(150)]
        public string? Specialty { get; set; }
      
        public string? Address1 { get; set; }
       
        [StringLength(200)]
        public string? Website { get; set; }

        public DateTime LicenseExpirationDate { get; set; }
    }
}

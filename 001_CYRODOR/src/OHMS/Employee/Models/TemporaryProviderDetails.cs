/*
 * Holds the form fields for entering a provider. Data-annotation rules on each field are checked
 * by MVC model binding before a controller or view treats the values as valid. Required text
 * fields start as empty strings, which Required rejects, so a field left untouched fails
 * validation instead of passing as null.
 */
using CYRODOR.OHMS.Domain.DTO;
using System;
using System.ComponentModel.DataAnnotations;
using X.PagedList;

namespace OHMS.Employee.Models
{
    public class TemporaryProviderDetails
    {
        public int ProviderId { get; set; }
        public string Addprovider { get; set; }

        /// <summary>
        /// Names allow letters, digits, spaces, period, ampersand, apostrophe and hyphen, up to 50
        /// characters.
        /// </summary>
        [StringLength(50)]
        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Provider First Name")]
        [Required(ErrorMessage = "Please enter Provider First Name")]
        public string FirstName { get; set; } = String.Empty;

        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Provider Last Name")]
        [Required(ErrorMessage = "Please enter Provider Last Name")]
        [StringLength(50)]
        public string LastName { get; set; } = String.Empty;

        [RegularExpression("[0-9a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Provider Practice Name")]
        [Required(ErrorMessage = "Please enter Provider Practice Name")]
        [StringLength(100)]
        public string PracticeName { get; set; } = String.Empty;

        [StringLength(13)]
        [Required(ErrorMessage = "Enter a Phone No")]
        public string PhoneNo { get; set; } = String.Empty;

        [RegularExpression("[0-9a-zA-Z  #.&',-]+$", ErrorMessage = "Enter a valid Address")]
        [Required(ErrorMessage = "Please enter Provider Address")]
        [StringLength(150)]
        public string Address { get; set; } = String.Empty;


        /// <summary>
        /// City and State use the same character set without digits. City has no length cap.
        /// </summary>
        [RegularExpression("[a-zA-Z  .&'-]+$", ErrorMessage = "Enter a valid City")]
        [Required(ErrorMessage = "Please enter Provider City")]
        public string City { get; set; } = String.Empty;



        [RegularExpression("[a-zA-Z  .&'-]+$", ErrorMessage = "Invalid Provider State")]
        [StringLength(30)]
        [Required]
        public string State { get; set; } = String.Empty;

        /// <summary>
        /// Accepts five digits with an optional hyphen and four more digits, e.g. 12345 or
        /// 12345-6789. The longer form is exactly the 10 characters StringLength allows.
        /// </summary>
        [Required(ErrorMessage = "Please enter Provider Zip Code")]
        [RegularExpression(@"^\d{5}(-\d{4})?$", ErrorMessage = "Enter a valid Zipcode")]
        [StringLength(10)]
        public string Zip { get; set; } = String.Empty;



        /// <summary>
        /// Email, Fax, Website and Specialty are optional and only length-limited; no format is
        /// checked.
        /// </summary>
        [StringLength(50)]
        public string Email { get; set; }



        [StringLength(13)]
        public string Fax { get; set; }

        public int RemoveExistingProviderId { get; set; }

        public string LicenseNo { get; set; }

        [StringLength(150)]
        public string Specialty { get; set; }


        public string Address1 { get; set; }

        [StringLength(200)]
        public string Website { get; set; }





    }
}

/*
 * Login form model that requires both an SSN and a password.
 */
using System.ComponentModel.DataAnnotations;

namespace CYRODOR.OHMS.Employee.Models
{
    public class EmployeeLogin
    {
        [Required(ErrorMessage = "Username is required")]
        [RegularExpression(@"^(\d{3})?-?(\d{3})?-?(\d{4})$", ErrorMessage = "SSN should only contains numbers")]
        public string SSN { get; set; }


        [Required(ErrorMessage = "Password is required")]
        public string Password { get; set; }
    }
}

/*
 * A checkbox option: a nullable numeric value, its label and whether it is checked.
 */
using Microsoft.AspNetCore.Mvc.Rendering;

namespace CYRODOR.OHMS.Employee.Models
{
    public class CityModel
    {
        public int? Value { get; set; }
        public string Text { get; set; }
        public bool IsChecked { get; set; }
    }
}

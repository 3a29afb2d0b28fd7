/*
 * A settable data class with no logic, holding a provider's id, name, practice, specialty, contact
 * details and license number. Every string property is null until it is set, and ProviderId is
 * zero until then.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// A treating health care provider of an FMLA case.
    /// </summary>
    public class Provider
    {
        public int ProviderId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PracticeName { get; set; }
        public string Specialty { get; set; }
        public string Address1 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string PhoneNo { get; set; }
        public string Fax { get; set; }
        public string EMail { get; set; }
        public string Website { get; set; }
        public string LicenseNo { get; set; }
    }
}

/*
 * Holds a required attemp string, a date-only attdat, an optional attcod and a decimal atttim;
 * FMLTS_atlogID is NotMapped, so no column stores it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities
{
    public class FMLTS_atlog
    {
        [NotMapped]
        public int FMLTS_atlogID { get; set; }
        [Required]
        public string attemp { get; set; }
        [Column(TypeName = "date")]
        public DateTime attdat { get; set; }
        public string? attcod { get; set; }
        public decimal atttim { get; set; }
    }
}

/*
 * Holds one row keyed by a database identity, with optional trans_code and idnum, a date-only
 * per_end_date and three non-nullable decimals: str_hrs, ovt_hrs and spr_hrs.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities
{
    public class FMLTS_hist_grs
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int FMLTS_hist_grs_ID { get; set; }
        public string? trans_code { get; set; }
        [Column(TypeName = "date")]
        public DateTime per_end_date { get; set; }
        public string? idnum { get; set; }
        public decimal str_hrs { get; set; }
        public decimal ovt_hrs { get; set; }
        public decimal spr_hrs { get; set; }
    }
}

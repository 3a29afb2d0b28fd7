/*
 * Maps a PayrollNo key of up to six characters to an optional byte array; MDotEIN is NotMapped, so
 * no column stores it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities
{
    public class EmployeeBlob
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(6)]
        public string PayrollNo { get; set; } = string.Empty;
        [NotMapped]
        public string MDotEIN { get; set; } = string.Empty;
        public byte[]? Blob_Segment { get; set; }
    }
}

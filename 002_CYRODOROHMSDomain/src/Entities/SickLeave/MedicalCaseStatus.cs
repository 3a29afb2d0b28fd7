/*
 * Maps a medical case status lookup row: an integer key and a description of at most fifty
 * characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave
{
    public class MedicalCaseStatus
    {
        public MedicalCaseStatus()
        {
            
        }
        [Key]
        public int MedicalCaseStausId { get; set; }
        [StringLength(50)]
        public string StatuseDesc { get; set; }
    }
}

/*
 * Carries the fields that change when a recertification is updated: remarks, status, episodic and
 * duration counts, and the modifier. EpisodicFrequencyCount is a string here but an int? on
 * LeaveRequestDTO, so copying between the two needs a conversion.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class UpdateRecertificationDTO
    {
        public int Id { get; set; }
        [Column("LeaveID")]
        public int LeaveId { get; set; }
        public string? HRRemarks { get; set; }
        public string? ProviderRemarks { get; set; }
        public int StatusId { get; set; }
        public string EpisodicFrequencyCount { get; set; }
        public int? EpisodicWeekOrMonth { get; set; }
        public string DurationFlareupsCount { get; set; }
        public int? DurationDaysOrHours { get; set; }
        public string? ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}

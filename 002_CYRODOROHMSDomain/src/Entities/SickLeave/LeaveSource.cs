/*
 * Maps a leave source lookup row together with its absence requests. The constructor sets an empty
 * set, so the collection of a new instance starts non-null, and [InverseProperty] pairs it with
 * AbsenceRequest.LeaveSource.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave
{
    public class LeaveSource
    {
        public LeaveSource()
        {
            AbsenceRequests = new HashSet<AbsenceRequest>();
        }
        [Key]
        public int LeaveSourceId { get; set; }
        [StringLength(50)]
        public string SourceDesc { get; set; }

        [InverseProperty("LeaveSource")]
        public virtual ICollection<AbsenceRequest> AbsenceRequests { get; set; }
    }
}

/*
 * Lookup of absence case statuses with a description and an int InProgress column; each status
 * lists the requests using it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceCaseStatus
{
    /// <summary>
    /// Starting AbsenceRequests as an empty HashSet lets code add to it on a new status without a
    /// null check.
    /// </summary>
    public AbsenceCaseStatus()
    {
        AbsenceRequests = new HashSet<AbsenceRequest>();

    }
    [Key]
    public int AbsenceCaseStatusId { get; set; }

    [StringLength(50)]
    public string StatusDesc { get; set; }

    public int InProgress { get; set; }

    [InverseProperty("AbsenceCaseStatuses")]
    public virtual ICollection<AbsenceRequest> AbsenceRequests { get; set; }

}

/*
 * Names an application group with its email and a UI display flag, and links it to the absence
 * requests whose LeaveType navigation points back here.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class ApplicationGroup
    {
        public ApplicationGroup()
        {
            // Starting with an empty set lets callers add requests to a new group without a null
            // check.
            AbsenceRequests = new HashSet<CYRODOR.OHMS.Domain.Entities.SickLeave.AbsenceRequest>();
        }

        [Key]
        public int ApplicationGroupId { get; set; }
        public string ApplicationGroupName { get; set; }
        public string ApplicationGroupEmail { get; set; }
        [InverseProperty("LeaveType")]
        public virtual ICollection<CYRODOR.OHMS.Domain.Entities.SickLeave.AbsenceRequest> AbsenceRequests { get; set; }

        public bool IsDisplayUI { get; set; }
    }
}

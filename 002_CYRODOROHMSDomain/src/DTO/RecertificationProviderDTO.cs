/*
 * Pairs a recertification view DTO with its leave request entity in one object.
 */
using CYRODOR.OHMS.Domain.Entities;
using System.Web;

namespace CYRODOR.OHMS.Domain.DTO
{
    public class RecertificationProviderDTO
    {
        public ViewRecertificationDTO RecetificationDetail { get; set; }
        public LeaveRequest LeaveRequestDetail { get; set; }
    }
}

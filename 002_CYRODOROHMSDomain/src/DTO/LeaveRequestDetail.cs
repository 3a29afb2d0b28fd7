/*
 * Bundles a leave request entity with its provider, temporary provider and employee detail
 * entities, plus a tab string, into one object.
 */
namespace CYRODOR.OHMS.Domain.DTO
{
    public  class LeaveRequestDetail
    {
        public LeaveRequestDetail()
        {
            
        }

        public Entities.LeaveRequest LeaveRequest { get; set; }   
        public Entities.Provider  ProviderDetails { get; set; }
        public Entities.EmployeeDetail  EmployeeDetails { get; set; }
        public Entities.TemporaryProvider TempProviderDetails { get; set; }
        public string tab { get; set; }

    }
}

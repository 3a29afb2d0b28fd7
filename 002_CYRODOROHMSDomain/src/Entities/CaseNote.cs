namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// A note written on a case.
    /// </summary>
    public class CaseNote
    {
    }

    /// <summary>
    /// A note written on an employee's leave case.
    /// </summary>
    public class EmployeeLeaveCaseNote
    {
    }

    /// <summary>
    /// An employee's leave case note as a view shows it.
    /// </summary>
    public class ViewEmployeeLeaveCaseNote
    {
    }

    /// <summary>
    /// A company master record.
    /// </summary>
    public class CompanyMaster
    {
    }
}

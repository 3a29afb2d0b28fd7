namespace CYRODOR.OHMS.Domain.DTO
{
    /// <summary>
    /// A case task as the API sends it.
    /// </summary>
    public class TaskDTO
    {
    }

    /// <summary>
    /// A company master record as a request sends it.
    /// </summary>
    public class CompanyMasterRequestDTO
    {
    }

    /// <summary>
    /// A case note of a task.
    /// </summary>
    public class TaskCaseNoteDTO
    {
    }

    /// <summary>
    /// A case note of an employee's leave case.
    /// </summary>
    public class EmployeeLeaveCaseNoteDTO
    {
    }
}

namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// Medical facts of a family member's condition on an FMLA case.
    /// </summary>
    public class MedicalFactFamily
    {
    }
}

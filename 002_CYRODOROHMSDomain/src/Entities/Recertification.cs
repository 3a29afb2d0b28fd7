namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// A recertification of an FMLA case.
    /// </summary>
    public class Recertification
    {
    }
}

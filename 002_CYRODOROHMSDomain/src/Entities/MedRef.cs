namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// A medical referral request of an employee.
    /// </summary>
    public class MedRefRequest
    {
        public int MedRefRequestID { get; set; }
    }

    /// <summary>
    /// A question of the medical referral form.
    /// </summary>
    public class MedRefQuestion
    {
    }

    /// <summary>
    /// An answer to a medical referral question.
    /// </summary>
    public class MedRefAnswer
    {
    }

    /// <summary>
    /// A document attached to a medical referral request.
    /// </summary>
    public class MedRefDocument
    {
    }
}

/*
 * Names a group email address. Both the address and the name are required, at most 50 characters
 * long, and default to empty.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class EMailDistribution
    {
        [Key] public int GroupEMailId { get; set; }

        [Required] [StringLength(50)] public string GroupEMail { get; set; } = "";

        [Required] [StringLength(50)] public string GroupName { get; set; } = "";
    }
}

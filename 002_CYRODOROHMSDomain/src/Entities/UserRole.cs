/*
 * Maps role rows, binding the UserRoleId and RoleName columns to Id and Name; Name starts as an
 * empty string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities;
public class UserRole
{
    [Key]
    [Column("UserRoleId")]
    public int Id { get; set; }

    [Column("RoleName")]
    public string Name { get; set; } = string.Empty;
}

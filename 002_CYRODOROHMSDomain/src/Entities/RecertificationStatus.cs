/*
 * Lookup of FMLRecertificationStatus rows, mapping the ID and StatusDesc columns to Id and Name;
 * RecertificationAudit.Status points here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

[Table("FMLRecertificationStatus")]
public class RecertificationStatus
{
    [Key]
    [Column("FMLRecertificationStatusID")]
    public int Id { get; set; }
    [Column("StatusDesc")]
    public string Name { get; set; }
}

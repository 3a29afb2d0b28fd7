namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// A recertification of an FMLA case (table FMLRecertification).
    /// </summary>
    [Table("FMLRecertification")]
    public class Recertification
    {
        [Key]
        [Column("FMLRecertificationID")]
        public int Id { get; set; }
    }
}

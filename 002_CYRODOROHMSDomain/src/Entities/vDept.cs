/*
 * Maps a department number to its description. Both Dept and DeptDesc carry Key, so the pair
 * identifies a row.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class vDept
    {
        public long? ID { get; set; }

        /// <summary>
        /// With no generation, the code must supply the department number.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("dept")]
        public Int16 Dept { get; set; }

        [Key]
        [StringLength(50)]
        [Column("dept_desc")]
        public string DeptDesc { get; set; } = "";
    }
}

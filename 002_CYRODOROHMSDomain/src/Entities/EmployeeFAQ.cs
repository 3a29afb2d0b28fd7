/*
 * Stores one question with its answer under a category, plus who created and last changed it and
 * when. QuestionId comes from a database identity, and RequiredAttribute rejects a null or empty
 * question, answer, category or user name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

public class EmployeeFAQ
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int QuestionId { get; set; }
    [Required]
    public string QuestionData { get; set; }
    [Required]
    public string AnswerData { get; set; }
    [Required]
    public string CategoryName { get; set; }
    [Required]
    [StringLength(50)]
    public string CreatedBy { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime? CreatedDate { get; set; }
    [Required]
    [StringLength(50)]
    public string ModifiedBy { get; set; }
    [Column(TypeName = "datetime")]
    public DateTime? ModifiedDate { get; set; }
}

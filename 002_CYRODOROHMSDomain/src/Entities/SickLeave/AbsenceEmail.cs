/*
 * Records whether an email was sent as a nullable flag, plus who created the record and when; it
 * links to no request.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace CYRODOR.OHMS.Domain.Entities.SickLeave;

public partial class AbsenceEmail
{
    [Key]
    public int AbsenceEmailId { get; set; }

    public bool? IsMailSent { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDate { get; set; }
}

/*
 * Maps a provider's name, practice, specialty, address, contact details and three communication
 * flags. Required and StringLength set the rules a row must meet, and the audit fields record who
 * created and modified it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

public class TemporaryProvider
{
    [Key]
    public int TempProviderId { get; set; }

    /// <summary>
    /// Required covers first and last name, first address line, city, state, zip and phone; the
    /// other strings are nullable and optional.
    /// </summary>
    [Required]
    [StringLength(50)]
    public string FirstName { get; set; }

    [Required]
    [StringLength(50)]
    public string LastName { get; set; }

    [StringLength(100)]
    public string? PracticeName { get; set; }

    [StringLength(100)]
    public string? Specialty { get; set; }

    [Required]
    [StringLength(150)]
    public string Address1 { get; set; }

    [StringLength(150)]
    public string? Address2 { get; set; }

    [Required]
    [StringLength(50)]
    public string City { get; set; }

    [Required]
    [StringLength(30)]
    public string State { get; set; }

    [Required]
    [StringLength(10)]
    public string Zip { get; set; }

    [Required]
    [StringLength(15)]
    public string PhoneNo { get; set; }

    [StringLength(15)]
    public string? Fax { get; set; }

    [StringLength(50)]
    public string? Email { get; set; }

    [StringLength(200)]
    public string? Website { get; set; }

    /// <summary>
    /// Plain bools, so all three are false on a new instance until set.
    /// </summary>
    public bool EMailSent { get; set; }
    public bool IsCommunicated { get; set; }
    public bool PhysicalDocumentSent { get; set; }

    [StringLength(200)]
    public string? Comments { get; set; }

    [StringLength(50)]
    public string CreatedBy { get; set; }

    public DateTime CreatedDate { get; set; }

    [StringLength(50)]
    public string? ModifiedBy { get; set; }

    public DateTime ModifiedDate { get; set; }

    /// <summary>
    /// LeaveID and RegisteredProviderId are NotMapped: they travel with the object in memory and
    /// are not stored in the table.
    /// </summary>
    [NotMapped]
    public int LeaveID { get; set; }

    [NotMapped]
    public int? RegisteredProviderId { get; set; }
}

/*
 * Stores an uploaded file as raw bytes in FileData with its name, description, status flag,
 * creator and owning application group id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;
public class ResourceDetail
{

    [Key]
    public int ResourceDetailId { get; set; }
    public int ApplicationGroupId { get; set; }
    public string? FileName { get; set; }
    public string? Description { get; set; }
    public byte[]? FileData { get; set; }
    public bool Status { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? CreatedDate { get; set; }

    /// <summary>
    /// NotMapped: it carries a display description beside ApplicationGroupId and is never read from
    /// or written to the table.
    /// </summary>
    [NotMapped]
    public string? ApplicationGroupDesc { get; set; }
}

/*
 * Records one session's user, sign-in, sign-out, SID, offline flag and optional IP address.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities;

public class SessionDetail
{
    /// <summary>
    /// Six properties carry [Key] with Column Order 0 to 5, declaring a composite key in that
    /// order, so rows that differ only in SignOut or Offline still have different keys.
    /// </summary>
    [Key]
    [Column(Order = 0)]
    public int SessionId { get; set; }

    [Key]
    [Column(Order = 1)]
    [StringLength(50)]
    public string UserId { get; set; }

    [Key]
    [Column(Order = 2)]
    public DateTime SignIn { get; set; }

    [Key]
    [Column(Order = 3)]
    public DateTime SignOut { get; set; }

    [Key]
    [Column(Order = 4)]
    [StringLength(50)]
    public string SID { get; set; }

    [Key]
    [Column(Order = 5)]
    public bool Offline { get; set; }

    [StringLength(50)]
    public string? IPAddress { get; set; }
}

/*
 * Records a user's sign-in time and IP address under an identity key that the database generates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYRODOR.OHMS.Domain.Entities
{
    public  class UserSession
    {
        /// <summary>
        /// With the Identity option the database assigns SessionId on insert, so leave it unset
        /// when adding a row.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int SessionId { get; set; }
        [Required]
        public string UserId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime SignInTime { get; set; }

        public string IPAddress { get; set; }
    }
}

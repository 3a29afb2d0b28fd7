/*
 * Maps one employee's family and medical leave record to named database columns through data
 * annotations: identity, department, badge and payroll numbers, the leave reason and status, the
 * key dates, and the remaining balances. Every date and balance is nullable, so a partly filled
 * case can still be stored.
 */
namespace CYRODOR.OHMS.Domain.Entities
{
    public class AdminFMLUser
    {
        /// <summary>
        /// Ein is the only key, so each EIN identifies at most one row of this entity.
        /// </summary>
        [Key, Column("EIN")]
        public string Ein { get; set; }

        [Column("DEPT_NUMBER")]
        public int DepartmentNumber { get; set; }

        [Column("BADGE")]
        public int BadgeNo { get; set; }

        [Column("PRN")]
        public int PayrollNo { get; set; }

        [Column("FIRST_NAME")]
        public string FirstName { get; set; }

        [Column("LAST_NAME")]
        public string LastName { get; set; }

        [Column("REASON_FOR_FMLA")]
        public string ReasonForFMLA { get; set; }

        [Column("FREQUENCY_DURATION")]
        public int FrequencyDuration { get; set; }

        [Column("LETTER_DATE")]
        public DateTime? LetterDate { get; set; }

        [Column("FMLA_STATUS")]
        public string FmlaStatus { get; set; }

        /// <summary>
        /// Illness has no column name, so it maps to a column named after the property. The
        /// varchar(1500) type and StringLength cap it at 1500 characters.
        /// </summary>
        [StringLength(1500)]
        [Column(TypeName = "varchar(1500)")]
        public string Illness { get; set; }

        [Column("RECEIPT_DATE")]
        public DateTime? ReceiptDate { get; set; }

        [Column("DOT_CERT_DATE")]
        public DateTime? DrCertifieddate { get; set; }

        [Column("ELIG_START_DATE")]
        public DateTime? EligibilityStartDate { get; set; }

        [Column("ELIG_END_DATE")]
        public DateTime? EligiblitlyEndDate { get; set; }

        /// <summary>
        /// A null balance means no figure was stored, which is not the same as a zero balance.
        /// </summary>
        [Column("FML_Bal")]
        public decimal? FMLBalance { get; set; }

        [Column("FML_Bal_Days")]
        public decimal? FMLBalanceDays { get; set; }

        [Column("address")]
        public string Address { get; set; }



    }
}

/*
 * Carries one employee's leave balances for a dashboard, with each leave kind as a pair: a balance
 * and an Active balance, next to the pay group and union description.
 */
namespace CYRODOR.OHMS.Domain.Entities;

/// <summary>
/// No property carries a Key attribute or matches the class name plus Id, so no key comes from this
/// class itself.
/// </summary>
public class EmpLeaveBalanceDashboard
{
    public string EmplID { get; set; }

    public string Paygrp { get; set; }

    public string union_desc { get; set; }

    /// <summary>
    /// Every balance is decimal(18, 2), so it keeps two decimal places. Null means no figure was
    /// returned, not zero.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal? SickLeave { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ActiveSickLeave { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? FamilyMedicalLeave { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ActiveFamilyMedicalLeave { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? FMLAMilitaryCaregiver { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ActiveFMLAMilitaryCaregiver { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? VacationPay { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ActiveVacationPay { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? VacationPay1300 { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ActiveVacationPay1300 { get; set; }


    [Column(TypeName = "decimal(18, 2)")]
    public decimal? PersonalLeave { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ActivePersonalLeave { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? PersonalLeave1300 { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ActivePersonalLeave1300 { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? HealthWelfare { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ActiveHealthWelfare { get; set; }

    /// <summary>
    /// FMCStatus is the only non-nullable number here, so a row read into this class must supply
    /// it.
    /// </summary>
    public int FMCStatus { get; set; }
}

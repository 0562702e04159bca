/*
 * Lists numeric codes for a third level of transaction detail below type and subtype, such as cash
 * value targets, solves and distribution options.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum TransactionTertiaryType
    {
        TargetCashValue = 170,
        TargetCvEndow = 171,

        YearlyMinimum = 300,

        /// <summary>
        /// LevelMinimum is 301 here but 341 in TransactionSubType, so casting between the two enums
        /// by value does not keep the name.
        /// </summary>
        LevelMinimum = 301,
        LevelMaximum = 302,

        SpecifiedAmount = 340,

        YearlyMaximum = 341,

        DurationSolveSpecifiedAmount = 3401,
        DurationSolveYearlyMaximum = 3402,

        TargetGuaranteedCoverageto120 = 3370,

        DistributionBeforeTax = 3501,
        DistributionAfterTax = 3502,
        DistributionBasisSwitch = 3503,

        DistributionWithdrawalSpecified = 3520,

        DistributionPenaltyFree = 3523,

        DistributionPercentOfCv = 3534,

        /// <summary>
        /// Configuration marker: the tertiary type is taken from the case, so none is stored.
        /// </summary>
        CaseValue = int.MaxValue - 1,

        Other = int.MaxValue
    }
}

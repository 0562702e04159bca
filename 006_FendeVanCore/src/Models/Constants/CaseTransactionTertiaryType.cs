using System;

namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Transaction Tertiary Type codes (TxnTertTypeCode).
    /// Possible values: 170, 171, 3370, 3503, 3520, 3523, 3534.
    /// Refer to DB table TXN_TTYP in schema Generic_Ref_Data.
    /// </summary>
    public enum CaseTransactionTertiaryType
    {
        TargetCashValue = 170,

        TargetCvEndow = 171,

        TargetGuaranteedCoverageto120 = 3370,

        DistributionBasisSwitch = 3503,

        DistributionWithdrawalSpecified = 3520,

        /// <summary>
        /// Keep 3523; the comment marks 3800 as deprecated.
        /// </summary>
        DistributionPenaltyFree = 3523, // 3800 deprecated

        DistributionPercentOfCv = 3534,

        /// <summary>
        /// Catch-all at int.MaxValue, outside table codes.
        /// </summary>
        Other = int.MaxValue,
    }
}

using System;

namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Transaction Sub Type codes (TxnSubTypeCode).
    /// Possible values: 30, 41, 135, 137, 8010, 8011, 8012, 10002 - 10006.
    /// Refer to DB table TXN_STYP in schema Generic_Ref_Data.
    /// </summary>
    public enum CaseTransactionSubType
    {
        /// <summary>
        /// Codes are not in numeric order; 50 and 52 are used here beyond the list in the summary.
        /// </summary>
        PremiumAmountSpecified = 30,
        OneTimeWithdrawal = 50,//OneTimeWithdrawal
        RecurringWithdrawal = 52,//RecurringWithdrawal
        SolveForDepositSpecified = 135,
        FaceAmountSpecified = 137,
        TransferOneTime = 8010, //TransferOneTime
        TransferRecurring = 8011, //TransferRecurring
        TransferSpreadOverTime = 8012, //TransferSpreadOverTime
        /// <summary>
        /// LumpSum is 41, placed out of order; match by value, not by position.
        /// </summary>
        LumpSum = 41,
        /// <summary>
        /// 10002 to 10006 form one contiguous block.
        /// </summary>
        RRIFMap = 10002,
        DollarAmount = 10003,
        Percentage = 10004,
        Age = 10005,
        Series = 10006,//Series
        /// <summary>
        /// Catch-all at int.MaxValue, outside table codes.
        /// </summary>
        Other = int.MaxValue,
        Undefined = 10007,
        CreateIndividualCoverage = 10008
    }
}

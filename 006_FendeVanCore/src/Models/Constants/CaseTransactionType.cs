using System;

namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Transaction Type codes (TransactionTypeCode).
    /// Possible values: 3, 5, 6, 7, 17, 80, 100, 30000, 30001, 40000, 1000000.
    /// Refer to DB table TRANS_TYPE in schema Generic_Ref_Data.
    /// </summary>
    public enum CaseTransactionType
    {
        /// <summary>
        /// Codes mirror TRANS_TYPE; keep the numbers when adding members.
        /// </summary>
        PremiumAmount = 3,

        Withdrawal = 5,

        Loan = 6,

        FaceAmount = 7,

        SolveForDeposit = 17,

        Transfer = 80,
       
        CovOption = 100,

        /// <summary>
        /// RecurringWithdrawal and OneTimeWithdrawal are 30000 and 30001; the sub-type codes 52 and
        /// 50 are a separate set.
        /// </summary>
        RecurringWithdrawal = 30000,

        OneTimeWithdrawal = 30001,//AdHoc

        ElectIncome = 40000,

        /// <summary>
        /// TaxInterestRate is 1000000, apart from the other codes.
        /// </summary>
        TaxInterestRate = 1000000,

        Other = int.MaxValue,
        Indemnity = 1000001,
        Authorization = 1000003
    }
}

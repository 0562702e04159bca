namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Transaction Class codes (TransactionClassCode).
    /// Possible values 10000 - 10002.
    /// Refer to DB table TXN_CLS in schema Generic_Ref_Data.
    /// </summary>
    public enum CaseTransactionClass
    {
        /// <summary>
        /// 10003 is used here beyond the range the summary gives; Other at int.MaxValue is a
        /// catch-all, not a table code.
        /// </summary>
        IncomeClass = 10000,
        InvestmentClass = 10001,
        EstateClass = 10002,
        InvestmentThenEstate = 10003,
        Other = int.MaxValue,
    }
}

namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Defines the Fund Class which the Transaction belongs to. This list corresponds to list in tblFundClassType, and should be updated accordingly.
    /// Different than FundClassType
    /// </summary>
    public enum TransactionClass
    {
        /// <summary>
        /// These must match tblFundClassType, as in FundClassType. The value 10003 is never stored.
        /// </summary>
        IncomeClass = 10000,
        InvestmentClass = 10001,
        EstateClass = 10002,

        /// <summary>
        /// Used for internal calculator purpose this value will never be resolved through persistence. Is represents IncomeClass and is represented by a null row in the income
        /// label and the BV label in the reports. If necessary we could make this an option for any fund class though, if we wanted to automatically select this income option
        /// based upon presence of other fund classes.
        /// </summary>
        InvestmentThenEstate = 10003,
        Other = int.MaxValue
    }
}

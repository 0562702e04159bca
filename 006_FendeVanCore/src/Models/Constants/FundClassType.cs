namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Different than  TransactionClass-> It defines the Data Class which the Fund belongs to. This list corresponds to list in tblFundClassType, and should be updated accordingly.
    /// </summary>
    public enum FundClassType
    {
        /// <summary>
        /// These values must match tblFundClassType.
        /// </summary>
        IncomeClass = 10000,

        InvestmentClass = 10001,

        EstateClass = 10002
    }
}

namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Transaction Unit codes (TxnUnitCode).
    /// Possible values: 0, 1, 2, 3, 4, 5.
    /// Refer to DB table TXN_UNIT in schema Generic_Ref_Data.
    /// </summary>
    public enum CaseTransactionUnit
    {
        /// <summary>
        /// None is 0, so a default value means no unit.
        /// </summary>
        None = 0,

        Year = 1,

        Age = 2,

        /// <summary>
        /// Codes 3 to 5 express a time point as a class being depleted rather than a year or age.
        /// </summary>
        InvestmentClassIsDepleted = 3,

        EstateClassIsDepleted = 4,

        InvestmentAndEstateClassesAreDepleted = 5,
    }
}

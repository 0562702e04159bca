namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Transaction Parent codes (TxnParentCode).
    /// Possible values 0, 1, 2.
    /// Refer to DB table TXN_PRNT in schema Generic_Ref_Data.
    /// </summary>
    public enum CaseTransactionParent
    {
        /// <summary>
        /// Starts at 0, so a default-initialized value reads as PolicyCaseTemplate.
        /// </summary>
        PolicyCaseTemplate = 0,
        AnnuityCaseTemplate = 1,
        CoverageCaseTemplate = 2,
    }
}

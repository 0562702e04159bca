namespace FendeVan.Core.Workflows.PolicyProducts.Managers.WithdrawalTransactions
{
    /// <summary>
    /// Supplies withdrawal transaction limits.
    /// </summary>
    public interface IWithdrawalTransactionManager
    {
        /// <summary>
        /// Get the applicable value for MinSingleAmount property.
        /// </summary>
        /// <returns>Applicable value for MinSingleAmount property</returns>   
        decimal GetMinSingleAmount();
    }
}

using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    /// <summary>
    /// Interface that provide method for few support command features.
    /// </summary>
    public interface ICalculateByWithdrawalUnitHelper
    {
        /// <summary>
        /// Calculate the Amount, DepositFundValuePercent, GrossAmount, and ContractAmount.
        /// Amount is the only value needed and input for this method.
        /// </summary>
        /// <param name="transaction"></param> 
        /// <param name="policy"></param>
        /// <returns></returns>
        Transaction CalculateByWithdrawalUnit(Transaction transaction, Policy policy);
    }
}

using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.LoanTransactions
{
    /// <summary>
    /// Interface used to retrieve a loan provision product
    /// </summary>
    public interface ILoanTransactionManager
    {
        /// <summary>
        /// Used to retrieve the Loan Provision product
        /// </summary>
        /// <returns></returns>
        LoanProvision GetLoanProvision();

        /// <summary>
        /// Used to retrieve the minimum single loan amount
        /// </summary>
        /// <returns></returns>
        decimal GetMinSingleAmount();
    }
}

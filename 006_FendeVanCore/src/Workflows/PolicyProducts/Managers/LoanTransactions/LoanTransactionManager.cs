/*
 * Gives access to the loan provision of the policy product that the base class supplies, either
 * the current one or an override passed to the constructor.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.LoanTransactions
{
    public class LoanTransactionManager : BaseProductManager, ILoanTransactionManager
    {
        public LoanTransactionManager(ICurrentInformationService currentInformationService) :
            base(currentInformationService)
        {
        }

        public LoanTransactionManager(PolicyProduct overridePolicyProduct) : base(overridePolicyProduct)
        {
        }

        public LoanProvision GetLoanProvision()
        {
            return InnerGetPolicyProduct().LoanProvision;
        }

        /// <summary>
        /// Yields the minimum single loan amount, or zero when the product has no loan provision or
        /// MinSingleLoan is unset.
        /// </summary>
        public decimal GetMinSingleAmount()
        {
            decimal? min = InnerGetPolicyProduct().LoanProvision?.MinSingleLoan;

            return min.HasValue ? min.Value : decimal.Zero;
        }
    }
}

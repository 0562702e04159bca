/*
 * Reports the minimum single withdrawal amount for the policy product resolved by the base class,
 * treating a product that sets no minimum as zero.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.WithdrawalTransactions
{
    public class WithdrawalTransactionManager : BaseProductManager, IWithdrawalTransactionManager
    {
        public WithdrawalTransactionManager(ICurrentInformationService currentInformationService) : base(currentInformationService)
        {

        }

        public WithdrawalTransactionManager(PolicyProduct overridePolicyProduct) : base(overridePolicyProduct)
        {
        }

        public decimal GetMinSingleAmount()
        {
            // A policy product with a life product must be resolvable here, because both are
            // dereferenced without a null check.
            var minSingleWithdrawal = InnerGetPolicyProduct().LifeProduct.MinSingleWithdrawal;
            // For example, a MinSingleWithdrawal of 250 returns 250, while a null minimum returns
            // 0 rather than failing.
            return minSingleWithdrawal.HasValue ? minSingleWithdrawal.GetValueOrDefault() : decimal.Zero;
        }
    }
}

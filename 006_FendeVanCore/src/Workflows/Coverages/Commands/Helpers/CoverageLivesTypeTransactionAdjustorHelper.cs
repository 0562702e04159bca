/*
 * Caps the end year of an illustrated target cash value or target endowment transaction so it
 * cannot run past the product's maturity, but only for policies with a joint first-to-die
 * coverage. The cap is the product maturity age minus the policy's effective issue age. The new
 * end year is set on the entity loaded from the context, and no save is made here.
 */
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    [Bind]
    public class CoverageLivesTypeTransactionAdjustorHelper : ICoverageLivesTypeTransactionAdjustorHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public CoverageLivesTypeTransactionAdjustorHelper(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public void AdjustTransactionsEndYear(IFendeVanDbContext dbContext, Policy policyEntity)
        {
            if (policyEntity.Coverages.All(c => c.CoverageLivesType != CoverageLivesType.JointFirstToDie))
            {
                return;
            }

            var effectiveIssueAge = _fendeVanKernel.Get<IInsuredAgeHelper>().GetEffectiveIssueAge(policyEntity);
            var maturityAgeForBase = _fendeVanKernel.Get<IPolicyProductHelper>().GetProductMaturityAge();
            // A maturity age of 100 and an effective issue age of 45 give 55, so a matching
            // transaction ending in year 60 is set to 55.
            var maxEndYear = maturityAgeForBase - effectiveIssueAge;
            var ct = dbContext.Transactions.FirstOrDefault(x => x.PolicyId == policyEntity.PolicyId &&
                                                                ((int) x.TransactionType == (int) TransactionType.Illustrated) &&
                                                                ((int?) x.TertiaryType == (int?) TransactionTertiaryType.TargetCashValue ||
                                                                 (int?) x.TertiaryType == (int?) TransactionTertiaryType.TargetCvEndow) &&
                                                                (x.EndYear > maxEndYear));
            // Only the first transaction over the cap is changed; if none is over it, nothing
            // happens.
            if (ct != null)
            {
                ct.EndYear = maxEndYear;
            }
        }
    }
}

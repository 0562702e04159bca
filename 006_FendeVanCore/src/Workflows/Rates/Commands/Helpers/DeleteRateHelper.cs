/*
 * Deletes one interest rate of a given type from a policy. Before the removal, it closes the gap
 * the rate leaves by moving the next rate's start to just after the previous rate's end. The rates
 * are read in range order so that their neighbours are adjacent in the list. Removal is only
 * staged on the passed context, so the caller must save it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Data.Entity;
using System.Linq.Expressions;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    [Bind]
    public class DeleteRateHelper : IDeleteRateHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public DeleteRateHelper(IFendeVanKernel fendeVanKernel)
        {
            this._fendeVanKernel = fendeVanKernel;
        }

        public async Task Delete(int policyId,
                                 int rateId,
                                 InterestRateType rateType,
                                 IFendeVanDbContext dbContext)
        {
            // Ordering by year, then age, makes list position match range order, which the
            // neighbour lookup depends on.
            var rates = await dbContext.Rates.Where(p => p.PolicyId == policyId && p.InterestRateType == rateType)
                .OrderBy(p => p.FromYear).ThenBy(p => p.FromAge)
                .ToListAsync();

            var rate = rates.FirstOrDefault(i => i.InterestRateId == rateId);
            // Only a rate of this policy and type can be deleted; any other id throws a helper
            // exception.
            if (rate == null)
            {
                throw new HelperException(new Message("ErrorDeletingInterestRate", MessageSeverity.Error, "InterestRateNotFound"));
            }
            // The rate stays in the list here so its index still marks its neighbours.
            this.UpdateAgeYearNextRate(rates, rateId);

            // This marks the entity for deletion; nothing is written until the context saves.
            dbContext.Rates.Remove(rate);
        }

        private void UpdateAgeYearNextRate(List<Rate> rates, int rateId)
        {
            var index = rates.FindIndex(p => p.InterestRateId == rateId);
            var nextRate = index + 1 >= rates.Count() ? null : rates[index + 1];
            var priorRate = index - 1 < 0 ? null : rates[index - 1];

            // The first or last rate has no gap to close, so nothing is adjusted then.
            if (nextRate != null && priorRate != null)
            {
                if (priorRate.InterestRateMode == InterestRateMode.Year)
                {
                    var maxToYear = this.GetMaxToYear(priorRate.Policy);
                    // For example, a prior ToYear of 5 gives a next FromYear of 6, capped at the
                    // last policy year.
                    nextRate.FromYear = (priorRate.ToYear + 1) > maxToYear ? maxToYear : priorRate.ToYear + 1;
                }
                else
                {
                    // Age ranges follow the same rule, capped at 100.
                    nextRate.FromAge = (priorRate.ToAge + 1) > 100 ? 100 : priorRate.ToAge + 1;
                }
            }
        }

        private int GetMaxToYear(Policy policy)
        {
            var insuredAge= this._fendeVanKernel.TryGet<IInsuredAgeHelper>().GetEffectiveIssueAge(policy);
            var productMaturityAge =  this._fendeVanKernel.Get<IPolicyProductHelper>().GetProductMaturityAge(CoverageProductCode.Base);
            // Policy years run up to maturity, e.g. a maturity age of 65 and an issue age of 40
            // give 25.
            return (productMaturityAge - insuredAge );
        }
    }
}

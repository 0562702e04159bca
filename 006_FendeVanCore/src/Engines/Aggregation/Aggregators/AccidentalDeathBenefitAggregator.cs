/*
 * Works out the values an aggregation combines for an insured's accidental death benefit. These
 * are the configured base value, plus twice the summed amount of the insured's top-level Term and
 * Base coverages when each of them has a qualifying transaction. Both Eval overloads build that
 * list in GetResults and pass it to the aggregation helper for the final figure. The id overload
 * first loads the insured through a context from the factory. IsApplicable only compares the
 * configuration's apply-for setting with the one requested.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Aggregation.Constants;
using FendeVan.Core.Engines.Aggregation.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Aggregation.Aggregators
{
    public class AccidentalDeathBenefitAggregator : IAggregator
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly IAggregationHelper _aggregationHelper;

        public AccidentalDeathBenefitAggregator(
            IFendeVanDbContextFactory dbContextFactory,
            IAggregationHelper aggregationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _aggregationHelper = aggregationHelper;
        }

        public bool IsApplicable(AggregatorConfiguration aggregatorConfiguration, AggregationApplyFor aggregationApplyFor)
        {
            return aggregatorConfiguration.AggregationApplyFor == aggregationApplyFor;
        }

        public async Task<decimal?> Eval(AggregatorConfiguration aggregatorConfiguration, Insured insuredEntity)
        {
            return _aggregationHelper.ApplyAggregation(aggregatorConfiguration, await this.GetResults(aggregatorConfiguration, insuredEntity));
        }

        public async Task<decimal?> Eval(AggregatorConfiguration aggregatorConfiguration, int insuredId)
        {
            Insured insuredEntity = await _dbContextFactory.Get().Insureds.FirstOrDefaultAsync(i => i.InsuredId == insuredId);

            return _aggregationHelper.ApplyAggregation(aggregatorConfiguration, await this.GetResults(aggregatorConfiguration, insuredEntity));
        }

        private async Task<System.Collections.Generic.List<decimal?>> GetResults(AggregatorConfiguration aggregatorConfiguration, Insured insuredEntity)
        {
            // Multiplier on the summed coverage amount: coverages of 100000 and 50000 sum to
            // 150000, so 300000 is added to the list.
            const short addBackForADB = 2;

            // The base value is always the first entry, so the list is never empty even when no
            // coverage qualifies.
            var result = new System.Collections.Generic.List<decimal?>() { aggregatorConfiguration.BaseValue };

            decimal? termAmount = null;

            var hasEmptyEquityValue = false;

            // Only coverages with no parent coverage and a Term or Base product code count.
            foreach (var coverage in insuredEntity.InsuredCoverages.Select(ic => ic.Coverage).Where(c => (c.ProductCode == CoverageProductCode.Term || c.ProductCode == CoverageProductCode.Base) && c.ParentCoverage == null))
            {
                // Takes the first transaction that is either a specified face amount or any
                // coverage option; other transaction types are ignored.
                var transaction = coverage.Transactions.FirstOrDefault(
                    ct =>
                    (ct.TransactionType == TransactionType.FaceAmount &&
                     ct.SubType == TransactionSubType.FaceAmountSpecified)
                    || ct.TransactionType == TransactionType.CovOption);

                // One qualifying coverage without such a transaction ends the loop and drops the
                // whole sum, leaving only the base value.
                if (transaction == null)
                {
                    hasEmptyEquityValue = true;
                    break;
                }

                if (termAmount != null)
                {
                    termAmount += transaction.Amount       ;
                }
                else
                {
                    termAmount = transaction.Amount;
                }
            }

            // With no qualifying coverages termAmount stays null, so nothing is added.
            if (termAmount != null && !hasEmptyEquityValue)
                result.Add(termAmount * addBackForADB);

            return result;
        }
    }
}

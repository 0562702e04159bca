/*
 * Contract for one aggregator. IsApplicable says whether it handles a configuration for a given
 * limit, and Eval computes a nullable value for an insured given by entity or id.
 */
using FendeVan.Core.Engines.Aggregation.Constants;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Aggregation
{
    public interface IAggregator
    {
        bool IsApplicable(AggregatorConfiguration aggregatorConfiguration, AggregationApplyFor aggregationApplyFor);

        Task<decimal?> Eval(AggregatorConfiguration aggregatorConfiguration, Insured insuredEntity);
        Task<decimal?> Eval(AggregatorConfiguration aggregatorConfiguration, int insuredId);
    }
}

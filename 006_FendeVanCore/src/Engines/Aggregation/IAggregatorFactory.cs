/*
 * Contract for picking the aggregator for a policy product and coverage product code.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Aggregation
{
    public interface IAggregatorFactory
    {
        IAggregator GetAggregator(PolicyProduct policyProduct, CoverageProductCode coverageProductCode);
    }
}

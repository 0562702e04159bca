/*
 * Contract for combining a list of nullable results into one value as a configuration directs.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Aggregation.Helpers
{
    public interface IAggregationHelper
    {
        decimal? ApplyAggregation(AggregatorConfiguration aggregatorConfiguration, IList<decimal?> results);
    }
}

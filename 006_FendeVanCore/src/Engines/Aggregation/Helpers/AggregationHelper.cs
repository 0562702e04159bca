/*
 * Folds a list of nullable results into one value using the method named in the aggregator
 * configuration. The plain methods give null as soon as any entry is null, while the IgnoreNull
 * methods drop nulls first.
 */
using FendeVan.Core.Engines.Aggregation.Constants;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Engines.Aggregation.Helpers
{
    [Bind]
    public class AggregationHelper : IAggregationHelper
    {
        public decimal? ApplyAggregation(AggregatorConfiguration aggregatorConfiguration, IList<decimal?> results)
        {
            // Computed once and shared by the Minimum, Maximum, Additive, Mult and Subtract cases.
            var containsNullValue = results.Contains(null);

            switch (aggregatorConfiguration.AggregationMethod)
            {
                case AggregationMethodCode.First:
                    // First throws on an empty list, and a null first entry comes back as null.
                    return results.First();
                case AggregationMethodCode.MinimumIgnoreNull:
                    // LINQ Min and Max over nullable decimals return null when no non-null value
                    // is left.
                    return results.Where(a => a != null).Min();
                case AggregationMethodCode.MaximumIgnoreNull:
                    return results.Where(a => a != null).Max();
                case AggregationMethodCode.Minimum:
                    return containsNullValue ? null : results.Min();
                case AggregationMethodCode.Maximum:
                    return containsNullValue ? null : results.Max();
                case AggregationMethodCode.Additive:
                    return containsNullValue ? null : results.Sum();
                case AggregationMethodCode.Mult:
                    if (containsNullValue) return null;
                    // Folds left from the first entry: [10, 3, 2] gives 60 here and 5 for
                    // Subtract. An empty list gives null, because FirstOrDefault is null and the
                    // loop does not run.
                    decimal? multSum = results.FirstOrDefault();
                    for (var i = 1; i < results.Count(); i++)
                    {
                        multSum = multSum * results[i];
                    }
                    return multSum;
                case AggregationMethodCode.Subtract:
                    if (containsNullValue) return null;
                    decimal? subSum = results.FirstOrDefault();
                    for (var i = 1; i < results.Count(); i++)
                    {
                        subSum = subSum - results[i];
                    }
                    return subSum;
                default:
                    // Any code without a case above ends up here.
                    throw new ArgumentException($"Unknown AggregationMethod: {aggregatorConfiguration.AggregationMethod}");
            }
        }
    }
}

/*
 * Resolves an aggregator from the Ninject kernel by named binding, trying from the most to the
 * least specific key and returning the first match.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;

namespace FendeVan.Core.Engines.Aggregation
{
    [Bind]
    public class AggregatorFactory : IAggregatorFactory
    {
        private readonly IKernel _kernel;

        public AggregatorFactory(IKernel kernel)
        {
            _kernel = kernel;
        }

        public IAggregator GetAggregator(Models.ACORD2.PolicyProduct policyProduct, CoverageProductCode coverageProductCode)
        {
            // The cast assumes the product's OLifEExtension is a PolicyProductOLifEExtension; any
            // other type throws InvalidCastException.
            var configuration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration;
            // For product code P, group G and coverage C the keys tried are "P_C", then "G_C",
            // then "C"; TryGet yields null when no binding matches, so null comes back if none do.
            return (_kernel.TryGet<IAggregator>($"{policyProduct.ProductCode}_{coverageProductCode}") ??
                    _kernel.TryGet<IAggregator>($"{configuration.PolicyProductGroupCode}_{coverageProductCode}")) ??
                   _kernel.TryGet<IAggregator>(coverageProductCode.ToString());
        }
    }
}

/*
 * Resolves filters for coverage products, coverage option products, underwriting class products
 * and jurisdiction approvals by binding name from the Ninject kernel, and caches each resolved
 * instance so later requests for that name reuse it. The four lookup methods follow one pattern,
 * each with its own concurrent dictionary. Each checks its cache, asks the kernel whether the
 * named binding exists, resolves the filter, stores it under the first name from
 * GetBindingAttributeNames, and returns the cached entry cast to the requested generic interface.
 * A null result means there is no binding for the name or the resolved filter reports no binding
 * name.
 */
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Filters;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Filters;
using System.Collections.Concurrent;
using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.V2.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.Jurisdictions.Filters;
using Ninject;
using System.Linq;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Helpers
{
    [Bind]
    public class PolicyProductFiltersHelper : IPolicyProductFiltersHelper
    {
        private readonly IKernel _kernel;
        /// <summary>
        /// Values are stored as object so one dictionary can serve every T. The cast on return
        /// recovers the typed interface, so a name cached with one T and later requested with
        /// another T throws InvalidCastException.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _underwritingClassProductFilters = new ConcurrentDictionary<string, object>();
        private readonly ConcurrentDictionary<string, object> _jurisdictionApprovalFilters = new ConcurrentDictionary<string, object>();
        private readonly ConcurrentDictionary<string, object> _covOptionProductFilters = new ConcurrentDictionary<string, object>();
        private readonly ConcurrentDictionary<string, object> _coverageProductFilters = new ConcurrentDictionary<string, object>();

        public PolicyProductFiltersHelper(IKernel kernel)
        {
            _kernel = kernel;
        }


        #region Implementation of IPolicyProductFiltersHelper

        /// <summary>
        /// Returns null without caching anything when the name has no binding or the filter reports
        /// no binding name, so a later call with the same name asks the kernel again.
        /// </summary>
        public ICoverageProductFilter<T> GetCoverageProductFilterByName<T>(string filterName)
        {
            if (!_coverageProductFilters.ContainsKey(filterName))
            {
                // Checking CanResolve first makes an unknown name return null instead of letting
                // Get throw an activation exception.
                if (!_kernel.CanResolve<ICoverageProductFilter<T>>(filterName))
                    return null;

                var filter = _kernel.Get<ICoverageProductFilter<T>>(filterName);
                var filterKey = filter.GetBindingAttributeNames()?.FirstOrDefault();
                if (filterKey == null)
                    return null;
                // TryAdd keeps any entry already present, so if two threads resolve the same name
                // at once, the first stored instance wins and the other is discarded.
                _coverageProductFilters.TryAdd(filterKey, filter);
            }

            return (ICoverageProductFilter<T>) _coverageProductFilters[filterName];
        }

        /// <summary>
        /// Same steps as the coverage product lookup, over its own cache and
        /// ICovOptionProductFilter bindings.
        /// </summary>
        public ICovOptionProductFilter<T> GetCovOptionProductFilterByName<T>(string filterName)
        {
            if (!_covOptionProductFilters.ContainsKey(filterName))
            {
                if (!_kernel.CanResolve<ICovOptionProductFilter<T>>(filterName))
                    return null;

                var filter = _kernel.Get<ICovOptionProductFilter<T>>(filterName);
                var filterKey = filter.GetBindingAttributeNames()?.FirstOrDefault();
                if (filterKey == null)
                    return null;
                _covOptionProductFilters.TryAdd(filterKey, filter);
            }

            return (ICovOptionProductFilter<T>)_covOptionProductFilters[filterName];
        }

        /// <summary>
        /// Same steps as the coverage product lookup, over its own cache and
        /// IUnderwritingClassProductFilter bindings.
        /// </summary>
        public IUnderwritingClassProductFilter<T> GetUnderwritingClassProductFilterByName<T>(string filterName)
        {
            if (!_underwritingClassProductFilters.ContainsKey(filterName))
            {
                if (!_kernel.CanResolve<IUnderwritingClassProductFilter<T>>(filterName))
                    return null;

                var filter = _kernel.Get<IUnderwritingClassProductFilter<T>>(filterName);
                var filterKey = filter.GetBindingAttributeNames()?.FirstOrDefault();
                if (filterKey == null)
                    return null;
                _underwritingClassProductFilters.TryAdd(filterKey, filter);
            }

            return (IUnderwritingClassProductFilter<T>) _underwritingClassProductFilters[filterName];
        }

        /// <summary>
        /// Same steps as the coverage product lookup, over its own cache and
        /// IJurisdictionApprovalFilter bindings.
        /// </summary>
        public IJurisdictionApprovalFilter<T> GetJurisdictionApprovalFilterByName<T>(string filterName)
        {
            if (!_jurisdictionApprovalFilters.ContainsKey(filterName))
            {
                if (!_kernel.CanResolve<IJurisdictionApprovalFilter<T>>(filterName))
                    return null;

                var filter = _kernel.Get<IJurisdictionApprovalFilter<T>>(filterName);
                var filterKey = filter.GetBindingAttributeNames()?.FirstOrDefault();
                if (filterKey == null)
                    return null;
                _jurisdictionApprovalFilters.TryAdd(filterKey, filter);
            }

            return (IJurisdictionApprovalFilter<T>) _jurisdictionApprovalFilters[filterName];
        }


        #endregion
    }
}

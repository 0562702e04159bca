using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    [Bind]
    public class FilterCovOptionsByClientSpecificQueryHandler : IAsyncRequestHandler<FilterCovOptionsByClientSpecificQuery, FilterCovOptionsByClientSpecificQueryResponse>
    {
        /// <summary>
        /// No client-specific rule narrows the cov options by the policy's coverages here: all the
        /// given options are kept.
        /// </summary>
        public Task<FilterCovOptionsByClientSpecificQueryResponse> HandleAsync(FilterCovOptionsByClientSpecificQuery query)
        {
            return Task.FromResult(new FilterCovOptionsByClientSpecificQueryResponse
            {
                CovOptions = query.CovOptions.AsQueryable()
            });
        }
    }
}

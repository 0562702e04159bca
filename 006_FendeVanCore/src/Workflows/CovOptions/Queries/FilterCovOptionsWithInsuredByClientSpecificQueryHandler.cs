using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    [Bind]
    public partial class FilterCovOptionsWithInsuredByClientSpecificQueryHandler : IAsyncRequestHandler<FilterCovOptionsWithInsuredByClientSpecificQuery, FilterCovOptionsByClientSpecificQueryResponse>
    {
        /// <summary>
        /// No client-specific rule narrows the cov options of an insured here: all the given options
        /// are kept.
        /// </summary>
        public Task<FilterCovOptionsByClientSpecificQueryResponse> HandleAsync(FilterCovOptionsWithInsuredByClientSpecificQuery query)
        {
            return Task.FromResult(new FilterCovOptionsByClientSpecificQueryResponse
            {
                CovOptions = query.CovOptions.AsQueryable()
            });
        }
    }
}

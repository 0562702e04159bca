using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    [Bind]
    public partial class FilterCovOptionsWithInsuredByClientSpecificQueryHandler : IAsyncRequestHandler<FilterCovOptionsWithInsuredByClientSpecificQuery, FilterCovOptionsByClientSpecificQueryResponse>
    {
    }
}

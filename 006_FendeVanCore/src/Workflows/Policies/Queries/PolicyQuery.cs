/*
 * Request carrying a single policy id, answerable through either the async or the sync request
 * interface.
 */
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public class PolicyQuery:  IAsyncRequest<PolicyQueryResponse>, IRequest<PolicyQueryResponse>
    {
        public int PolicyId { get; set; }

    }
}

/*
 * Result of the eager policy load, holding the loaded Policy graph, or null when nothing matched.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Persistence.Queries
{
    public class EagerLoadPolicyEntityQueryResponse : QueryResponse
    {
        public Policy Policy { get; set; }
    }
}

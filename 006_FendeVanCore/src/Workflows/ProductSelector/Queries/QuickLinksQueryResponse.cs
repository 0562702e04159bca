/*
 * Query response holding the agent's role-filtered ProductSelector section, on top of
 * QueryResponse.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    public class QuickLinksQueryResponse : QueryResponse
    {
        public Section QuickLinksSection { get; set; }
    }
}

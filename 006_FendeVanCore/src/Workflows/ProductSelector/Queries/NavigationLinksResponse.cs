/*
 * Query response holding the filtered navigation section tree, on top of QueryResponse.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    public class NavigationLinksResponse: QueryResponse
    {
        public Section NavigationSection { get; set; }
    }
}

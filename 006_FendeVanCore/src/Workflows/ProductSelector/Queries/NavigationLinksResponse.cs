using FendeVan.Shared.Models;
using FendeVan.Shared.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    /// <summary>
    /// NavigationSection is the filtered copy, not a tracked entity.
    /// </summary>
    public class NavigationLinksResponse: QueryResponse
    {
        public Section NavigationSection { get; set; }
    }
}

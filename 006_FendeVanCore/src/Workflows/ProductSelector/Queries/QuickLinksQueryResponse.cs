using FendeVan.Shared.Models;
using FendeVan.Shared.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    public class QuickLinksQueryResponse : QueryResponse
    {
        public Section QuickLinksSection { get; set; }
    }
}

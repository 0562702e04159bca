/*
 * Carries the resolved product code and whether that product has a strategy.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Product.Queries
{
    public class ProductInfoQueryResponse : QueryResponse
    {
        public string ProductCode { get; set; }
        public bool HasStrategy { get; set; }
    }
}

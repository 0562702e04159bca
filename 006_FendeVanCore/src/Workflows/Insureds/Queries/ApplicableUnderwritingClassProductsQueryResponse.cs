/*
 * Carries the filtered underwriting-class products; the handler sets an empty list when no query
 * data or current information exists.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class ApplicableUnderwritingClassProductsQueryResponse : QueryResponse
    {
        public List<UnderwritingClassProductInfo> UnderwritingClassProducts { get; set; }
    }
}

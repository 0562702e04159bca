/*
 * Response wrapping a single coverage with its insured and product details.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries
{
    public class CoverageQueryResponse : QueryResponse
    {
        public CoverageQueryInfo Coverage { get; set; }
    }
}

/*
 * Wraps a single insured's information as a query response.
 */
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredQueryResponse : QueryResponse
    {
        public InsuredInformation Insured { get; set; }
    }
}

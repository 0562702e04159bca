/*
 * Response listing the coverages of a policy, each with its add/remove-insured rules.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries
{
    public class CoveragesQueryResponse : QueryResponse
    {
        public List<CoverageQueryInfo> Coverages { get; set; }
    }
}

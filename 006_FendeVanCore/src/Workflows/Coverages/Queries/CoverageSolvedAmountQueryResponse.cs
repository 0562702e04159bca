/*
 * Carries the decimal solved amount alongside the inherited command-response messages.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    public class CoverageSolvedAmountQueryResponse : CommandResponse
    {
        public decimal SolvedAmount { get; set; }
    }
}

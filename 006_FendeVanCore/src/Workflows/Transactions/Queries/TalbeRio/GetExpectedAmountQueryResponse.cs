/*
 * Response to GetExpectedAmountQuery, adding a decimal ExpectedAmount to the common query
 * response.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Transactions.Queries.TalbeRio
{
    public class GetExpectedAmountQueryResponse : QueryResponse
    {
        public decimal ExpectedAmount { get; set; }
    }
}

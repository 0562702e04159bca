/*
 * Response to GetAvailableAmountQuery, adding a decimal AvailableAmount to the common query
 * response.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Transactions.Queries.TalbeRio
{
    public class GetAvailableAmountQueryResponse : QueryResponse
    {
        public decimal AvailableAmount { get; set; }
    }
}

/*
 * Carries the policy id, the optional start age or year, the unit and the transaction for an
 * expected-amount lookup; unlike GetAvailableAmountQuery, it implements only the async ShortBus
 * request.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries.TalbeRio
{
    public class GetExpectedAmountQuery : IAsyncRequest<GetExpectedAmountQueryResponse>
    {
        public int PolicyId { get; set; }

        public int? StartAge { get; set; }

        public int? StartYear { get; set; }

        public TransactionUnit? Unit { get; set; }

        public Transaction Transaction { get; set; }
    }
}

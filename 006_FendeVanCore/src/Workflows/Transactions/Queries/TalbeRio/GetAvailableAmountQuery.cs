/*
 * Carries the inputs for asking how much is available for a policy's transaction; it implements
 * both the async and the sync ShortBus request interfaces, so it can be sent either way and yields
 * a GetAvailableAmountQueryResponse.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries.TalbeRio
{
    public class GetAvailableAmountQuery : IAsyncRequest<GetAvailableAmountQueryResponse>, IRequest<GetAvailableAmountQueryResponse>
    {
        public int PolicyId { get; set; }

        public int? StartAge { get; set; }

        public int? StartYear { get; set; }

        public TransactionUnit? Unit { get; set; }

        public TransactionType Type { get; set; }

        public TransactionSubType? SubType { get; set; }

        public TransactionClass? SourceClass { get; set; }

        public TransactionClass? DestinationClass { get; set; }

        public Transaction Transaction { get; set; }

        public TransactionMode? TransactionMode { get; set; }
    }
}

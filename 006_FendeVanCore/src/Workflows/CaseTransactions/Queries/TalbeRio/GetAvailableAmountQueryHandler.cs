using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio
{
    /// <summary>
    /// Mirrors GetExpectedAmountQuery with extra type, class and mode fields for transfers.
    /// </summary>
    public class GetAvailableAmountQuery : IAsyncRequest<GetAvailableAmountQueryResponse>, IRequest<GetAvailableAmountQueryResponse>
    {
        public int PolicyId { get; set; }
        public int? StartAge { get; set; }
        public int? StartYear { get; set; }
        public CaseTransactionUnit? Unit { get; set; }
        public CaseTransactionType Type { get; set; }
        public CaseTransactionSubType? SubType { get; set; }
        public CaseTransactionClass? SourceClass { get; set; }
        public CaseTransactionClass? DestinationClass { get; set; }
        public CaseTransaction CaseTransaction { get; set; }
        public CaseTransactionMode? CaseTransactionMode { get; set; }
    }

    public class GetAvailableAmountQueryResponse : QueryResponse
    {
        public decimal AvailableAmount { get; set; }
    }
}

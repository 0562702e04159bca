using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    /// <summary>
    /// Returns a GetTransactionQueryResponse, not the TransactionQueryResponse that
    /// TransactionQueryHandler produces.
    /// </summary>
    public class GetTransactionQuery : IAsyncRequest<GetTransactionQueryResponse>
    {
        public int CaseTransactionId { get; set; }
    }
}

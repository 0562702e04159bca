using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
    /// <summary>
    /// Looks up the transaction of one coverage by its type, subtype and tertiary type.
    /// </summary>
    public class CaseTransactionQuery : IAsyncRequest<CaseTransactionQueryResponse>, IRequest<CaseTransactionQueryResponse>
    {
        public int? CoverageId { get; set; }
        public CaseTransactionType? TransactionType { get; set; }
        public CaseTransactionSubType? SubType { get; set; }
        public CaseTransactionTertiaryType? TertiaryType { get; set; }
    }

    /// <summary>
    /// The first matching transaction, null when none matches.
    /// </summary>
    public class CaseTransactionQueryResponse : QueryResponse
    {
        public CaseTransaction CaseTransaction { get; set; }
    }

    /// <summary>
    /// Looks up one transaction by its id or, without one, by coverage and types, for its id and
    /// amount only.
    /// </summary>
    public class CaseTransactionMiniQuery : IAsyncRequest<CaseTransactionMiniQueryResponse>, IRequest<CaseTransactionMiniQueryResponse>
    {
        public int? CaseTransactionId { get; set; }
        public int? CoverageId { get; set; }
        public CaseTransactionType? TransactionType { get; set; }
        public CaseTransactionSubType? SubType { get; set; }
        public CaseTransactionTertiaryType? TertiaryType { get; set; }
    }

    public class CaseTransactionMiniQueryResponse : QueryResponse
    {
        public int CaseTransactionId { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// Lists every transaction of one coverage with the given types.
    /// </summary>
    public class CaseTransactionsQuery : IAsyncRequest<CaseTransactionsQueryResponse>
    {
        public int? CoverageId { get; set; }
        public CaseTransactionType? TransactionType { get; set; }
        public CaseTransactionSubType? SubType { get; set; }
        public CaseTransactionTertiaryType? TertiaryType { get; set; }
    }
}

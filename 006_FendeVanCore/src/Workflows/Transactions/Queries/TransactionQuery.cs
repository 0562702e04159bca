/*
 * Defines a single-transaction request that carries the TransactionInformation fields and
 * implements both the async and the synchronous ShortBus request interfaces. Its response holds
 * one Transaction together with the TransactionInformation that goes with it.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    /// <seealso cref="ShortBus.IAsyncRequest{FendeVan.Core.Workflows.Transactions.Queries.TransactionQueryResponse}" />
    public class TransactionQuery : TransactionInformation, IAsyncRequest<TransactionQueryResponse>, IRequest<TransactionQueryResponse>
    {
    }

    public class TransactionQueryResponse : QueryResponse
    {
        public Transaction Transaction { get; set; }
        /// <summary>
        /// Holds transaction information next to the stored entity, so a caller gets both in one
        /// response.
        /// </summary>
        public TransactionInformation CaseTransactionInformation { get; set; }
    }
}

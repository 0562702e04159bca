/*
 * Defines a request for a list of transactions that reuses every TransactionInformation field as
 * its criteria. Its response wraps the resulting transactions in CaseTransactions, next to the
 * inherited QueryResponse members.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    /// <seealso cref="ShortBus.IAsyncRequest{FendeVan.Core.Workflows.Transactions.Queries.TransactionsQueryResponse}" />
    public class TransactionsQuery : TransactionInformation, IAsyncRequest<TransactionsQueryResponse>
    {
    }

    public class TransactionsQueryResponse : QueryResponse
    {
        public List<Transaction> CaseTransactions { get; set; }
    }
}

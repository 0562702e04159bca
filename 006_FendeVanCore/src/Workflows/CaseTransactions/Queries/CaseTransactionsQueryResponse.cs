/*
 * Holds the list-query result: every case transaction matching coverage and types, empty when none
 * match.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
    public class CaseTransactionsQueryResponse : QueryResponse
    {
        public List<CaseTransaction> CaseTransactions { get; set; }
    }
}

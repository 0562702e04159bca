/*
 * Result of the list query; holds the matching rows and, for loans, the appended interest row.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
    public class GetCaseTransactionsQueryResponse : QueryResponse
    {
        public List<CaseTransaction> CaseTransactions { get; set; }
    }
}

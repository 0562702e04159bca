/*
 * Result of the single case transaction query; the information object is null when the lookup
 * fails.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
    public class GetCaseTransactionQueryResponse : QueryResponse
    {
        public CaseTransactionInformation CaseTransactionInformation { get; set; }
    }
}

/*
 * Result mapping each case transaction type to the flag produced by ICaseTransactionHelper for the
 * policy's annuity.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries
{
    public class GetAvailableCaseTransactionTypesQueryResponse : QueryResponse
    {
        public Dictionary<CaseTransactionType, bool> AvailableCaseTransaction { get; set; }
    }
}

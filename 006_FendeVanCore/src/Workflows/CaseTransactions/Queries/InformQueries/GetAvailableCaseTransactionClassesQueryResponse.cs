/*
 * Result listing the allowed transaction classes; it is empty when no product manager was found.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries
{
    public class GetAvailableCaseTransactionClassesQueryResponse : QueryResponse
    {
        public List<CaseTransactionClass> Classes { get; set; }
    }
}

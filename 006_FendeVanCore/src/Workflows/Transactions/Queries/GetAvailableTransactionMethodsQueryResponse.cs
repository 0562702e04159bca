/*
 * Response to a query for available transaction methods, returned as a list of transaction
 * sub-types on top of the shared query response.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    public class GetAvailableTransactionMethodsQueryResponse : QueryResponse
    {
        public List<TransactionSubType> Methods { get; set; }

        public GetAvailableTransactionMethodsQueryResponse()
        {
            // Starts empty, so a response with no methods found holds an empty list rather than
            // null.
            Methods = new List<TransactionSubType>();
        }
    }
}

/*
 * Defines a ShortBus query for a policy's case transaction informations and the response that
 * returns them as a list.
 */
using System.Collections.Generic;
using ShortBus;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio
{
    /// <summary>
    /// Implements both the async and the synchronous request interfaces, so either kind of mediator
    /// send can carry it.
    /// </summary>
    public class GetCaseTransactionsInformationsQuery : IAsyncRequest<GetCaseTransactionsInformationsQueryResponse>, IRequest<GetCaseTransactionsInformationsQueryResponse>
    {
        /// <summary>
        /// Nullable, so the query can be built without a policy id.
        /// </summary>
        public int? PolicyId { get; set; }
    }

    public class GetCaseTransactionsInformationsQueryResponse : QueryResponse
    {
        public List<CaseTransactionInformation> CaseTransactions { get; set; }
    }
}

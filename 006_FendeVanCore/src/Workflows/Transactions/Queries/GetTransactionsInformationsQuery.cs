/*
 * Returns transaction information for a policy by forwarding the whole query to
 * IGetTransactionsInformationsQueryHelper. The query type implements both the async and the
 * synchronous ShortBus request interfaces. The handler only adds the [Logging] interception around
 * the call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Queries.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    /// <seealso cref="ShortBus.IAsyncRequest{FendeVan.Core.Workflows.Transactions.Queries.GetTransactionsInformationsQueryResponse}" />
    public class GetTransactionsInformationsQuery : IAsyncRequest<GetTransactionsInformationsQueryResponse>, IRequest<GetTransactionsInformationsQueryResponse>
    {
        /// <summary>
        /// The only input; how it is used, and what happens when it is null, is decided by the
        /// helper.
        /// </summary>
        public int? PolicyId { get; set; }
    }

    public class GetTransactionsInformationsQueryResponse : QueryResponse
    {
        public List<TransactionInformation> CaseTransactions { get; set; }
    }

    [Bind]
    public class GetTransactionsInformationsQueryHandler : IAsyncRequestHandler<GetTransactionsInformationsQuery, GetTransactionsInformationsQueryResponse>
    {
        /// <summary>
        /// Holds all query logic; the handler has no database access of its own.
        /// </summary>
        private readonly IGetTransactionsInformationsQueryHelper _getTransactionsInformationsQueryHelper;

        public GetTransactionsInformationsQueryHandler(IGetTransactionsInformationsQueryHelper getTransactionsInformationsQueryHelper)
        {
            _getTransactionsInformationsQueryHelper = getTransactionsInformationsQueryHelper;
        }

        /// <summary>
        /// HandleAsync is virtual, which proxy-based interception needs in order to wrap it with
        /// the [Logging] behaviour.
        /// </summary>
        [Logging]
        public virtual async Task<GetTransactionsInformationsQueryResponse> HandleAsync(GetTransactionsInformationsQuery query)
        {
            // The helper builds the complete response, including CaseTransactions and any
            // messages.
            return await _getTransactionsInformationsQueryHelper.RunAsync(query);
        }
    }
}

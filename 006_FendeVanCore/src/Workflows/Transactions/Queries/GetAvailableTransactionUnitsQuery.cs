/*
 * Lists the transaction units available on a policy's annuity for a given transaction type. The
 * handler looks up the first annuity whose PolicyId matches the query. If none is found it adds an
 * "ErrorReadingCase" error message and returns. Otherwise it asks an IPolicyAnnuityProductManager,
 * resolved from the kernel per call, for the units.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    /// <seealso cref="ShortBus.IAsyncRequest{FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionUnitsQueryResponse}" />
    public class GetAvailableTransactionUnitsQuery : IAsyncRequest<GetAvailableTransactionUnitsQueryResponse>
    {
        public int? PolicyId { get; set; }
        public TransactionType TransactionType { get; set; }
    }

    public class GetAvailableTransactionUnitsQueryResponse : QueryResponse
    {
        public List<TransactionUnit> Units { get; set; }

        /// <summary>
        /// Units is created empty here, so callers get an empty list rather than null when the
        /// handler returns early or no manager resolves.
        /// </summary>
        public GetAvailableTransactionUnitsQueryResponse()
        {
            Units = new List<TransactionUnit>();
        }
    }

    /// <seealso cref="IAsyncRequestHandler{FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionUnitsQuery, FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionUnitsQueryResponse}" />
    [Bind]
    public class GetAvailableTransactionUnitsQueryHandler : IAsyncRequestHandler<GetAvailableTransactionUnitsQuery, GetAvailableTransactionUnitsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public GetAvailableTransactionUnitsQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<GetAvailableTransactionUnitsQueryResponse> HandleAsync(
            GetAvailableTransactionUnitsQuery query)
        {
            var queryResponse = new GetAvailableTransactionUnitsQueryResponse();

            // Only PolicyId is used to find the annuity; 0 comes back when no annuity matches,
            // because FirstOrDefaultAsync defaults the projected int.
            var annuityId =
                await
                    _dbContextFactory.Get(SchemaName.Core).Annuities.Where(x => x.PolicyId == query.PolicyId)
                        .Select(x => x.AnnuityId)
                        .FirstOrDefaultAsync();

            // Unlike the methods and classes queries, a missing annuity is reported to the caller
            // through an error message in the inherited Messages collection.
            if (annuityId == 0)
            {
                queryResponse.Messages.Add(new Message("ErrorReadingCase", MessageSeverity.Error));
                return queryResponse;
            }

            // TryGet may return null, in which case Units keeps the empty list from the
            // constructor.
            var policyAnnuityProductManager = _fendeVanKernel.TryGet<IPolicyAnnuityProductManager>();

            if (policyAnnuityProductManager != null)
            {
                // The manager's list replaces the initial empty list.
                queryResponse.Units = policyAnnuityProductManager.RetrieveAvailableCaseTransactionUnits(annuityId, query.TransactionType);
            }
            return queryResponse;
        }
    }
}

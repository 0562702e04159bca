/*
 * Answers which transaction methods an annuity offers for a given transaction type. The handler
 * first resolves an annuity id, either by confirming the supplied AnnuityId or by finding an
 * annuity for the PolicyId. It then hands that id and the type to an IPolicyAnnuityProductManager
 * taken from the kernel at call time. The response stays as constructed when no annuity is found
 * or no manager is available.
 */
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
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Queries
{
    /// <seealso cref="ShortBus.IAsyncRequest{FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionMethodsQueryResponse}" />
    public class GetAvailableTransactionMethodsQuery : IAsyncRequest<GetAvailableTransactionMethodsQueryResponse>
    {
        public int? PolicyId { get; set; }
        public TransactionType TransactionType { get; set; }
        /// <summary>
        /// When set, it takes priority over PolicyId; when null, PolicyId must be set, because the
        /// lookup then reads PolicyId.Value.
        /// </summary>
        public int? AnnuityId { get; set; }
    }

    /// <seealso cref="IAsyncRequestHandler{FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionMethodsQuery, FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionMethodsQueryResponse}" />
    [Bind]
    public class GetAvailableTransactionMethodsQueryHandler : IAsyncRequestHandler<GetAvailableTransactionMethodsQuery, GetAvailableTransactionMethodsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public GetAvailableTransactionMethodsQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<GetAvailableTransactionMethodsQueryResponse> HandleAsync(
            GetAvailableTransactionMethodsQuery query)
        {
            var queryResponse = new GetAvailableTransactionMethodsQueryResponse();

            var fendeVanDbContext = _dbContextFactory.Get(SchemaName.Core);

            int annuityId;

            // Even with an explicit AnnuityId the row is still queried, so an id that has no
            // annuity row ends up as 0 and takes the empty-response path below.
            if (query.AnnuityId.HasValue)
            {
                // FirstOrDefaultAsync on a projected int yields 0 when no row matches, so 0 is the
                // "not found" marker from here on.
                annuityId =
                    await
                        fendeVanDbContext.Annuities.Where(x => x.AnnuityId == query.AnnuityId.Value)
                            .Select(x => x.AnnuityId)
                            .FirstOrDefaultAsync();
            }
            else
            {
                annuityId =
                    await
                        fendeVanDbContext.Annuities.Where(x => x.PolicyId == query.PolicyId.Value)
                            .Select(x => x.AnnuityId)
                            .FirstOrDefaultAsync();
            }

            // A missing annuity is not reported as an error here; the caller just gets the
            // untouched response.
            if (annuityId == 0)
            {
                return queryResponse;
            }

            // The manager is resolved per call with TryGet rather than injected, so a null result
            // must be handled.
            var policyAnnuityProductManager = _fendeVanKernel.TryGet<IPolicyAnnuityProductManager>();

            if (policyAnnuityProductManager != null)
            {
                queryResponse.Methods = policyAnnuityProductManager.RetrieveAvailableCaseTransactionSubTypes(annuityId,
                    query.TransactionType);
            }

            return queryResponse;
        }
    }
}

/*
 * Provides two availability lookups for a policy's annuity. The types handler loads the first
 * annuity entity for the policy and has IAnnuityTransactionTypesListHelper turn it into a map from
 * transaction type to an availability flag. The classes handler resolves an annuity id from
 * AnnuityId or PolicyId. It then asks an IPolicyAnnuityProductManager, taken from the kernel per
 * call, for the transaction classes allowed for the requested type.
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
    /// <seealso cref="ShortBus.IAsyncRequest{FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionTypesQueryResponse}" />
    public class GetAvailableTransactionTypesQuery : IAsyncRequest<GetAvailableTransactionTypesQueryResponse>
    {
        public int? PolicyId { get; set; }
    }

    /// <seealso cref="IAsyncRequest{FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionClassesQueryResponse}" />
    public class GetAvailableTransactionClassesQuery : IAsyncRequest<GetAvailableTransactionClassesQueryResponse>
    {
        public int? PolicyId { get; set; }
        public TransactionType TransactionType { get; set; }
        /// <summary>
        /// Non-nullable, so 0 stands for "not supplied"; any other value takes priority over
        /// PolicyId.
        /// </summary>
        public int AnnuityId { get; set; }
    }

    public class GetAvailableTransactionTypesQueryResponse : QueryResponse
    {
        /// <summary>
        /// Filled wholly by the helper; one entry per transaction type with whether it can be
        /// performed.
        /// </summary>
        public Dictionary<TransactionType, bool> AvailableTransaction { get; set; }
    }

    public class GetAvailableTransactionClassesQueryResponse : QueryResponse
    {
        /// <summary>
        /// Has no constructor, so Classes stays null when the handler returns early or no manager
        /// is available.
        /// </summary>
        public List<TransactionClass> Classes { get; set; }
    }

    [Bind]
    public class GetAvailableTransactionTypesQueryHandler
        : IAsyncRequestHandler<GetAvailableTransactionTypesQuery, GetAvailableTransactionTypesQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAnnuityTransactionTypesListHelper _annuityTransactionTypesListHelper;

        public GetAvailableTransactionTypesQueryHandler(IFendeVanDbContextFactory dbContextFactory, IAnnuityTransactionTypesListHelper annuityTransactionTypesListHelper)
        {
            _dbContextFactory = dbContextFactory;
            _annuityTransactionTypesListHelper = annuityTransactionTypesListHelper;
        }

        [Logging]
        public virtual async Task<GetAvailableTransactionTypesQueryResponse> HandleAsync(
            GetAvailableTransactionTypesQuery query)
        {
            var queryResponse = new GetAvailableTransactionTypesQueryResponse();

            // The whole annuity entity is loaded, not just its id, and may be null when the policy
            // has none; it is passed to the helper as is.
            var annuityEntity = await _dbContextFactory.Get(SchemaName.Core).Annuities.FirstOrDefaultAsync(a => a.PolicyId == query.PolicyId);
            // No "not found" check happens in this handler; whatever the helper returns for the
            // entity, including a null one, becomes the response.
            queryResponse.AvailableTransaction = _annuityTransactionTypesListHelper.Retrieve(annuityEntity);
            return queryResponse;
        }
    }

    /// <seealso cref="ShortBus.IAsyncRequestHandler{FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionClassesQuery, FendeVan.Core.Workflows.Transactions.Queries.GetAvailableTransactionClassesQueryResponse}" />
    [Bind]
    public class GetAvailableTransactionClassesQueryHandler : IAsyncRequestHandler<GetAvailableTransactionClassesQuery, GetAvailableTransactionClassesQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public GetAvailableTransactionClassesQueryHandler(
            IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<GetAvailableTransactionClassesQueryResponse> HandleAsync(
            GetAvailableTransactionClassesQuery query)
        {
            var queryResponse = new GetAvailableTransactionClassesQueryResponse();
            var fendeVanDbContext = _dbContextFactory.Get(SchemaName.Core);

            int annuityId;

            // A non-zero AnnuityId is still confirmed against the table, so an unknown id resolves
            // to 0.
            if (query.AnnuityId != 0)
            {
                annuityId =
                    await
                        fendeVanDbContext.Annuities.Where(x => x.AnnuityId == query.AnnuityId)
                            .Select(x => x.AnnuityId)
                            .FirstOrDefaultAsync();
            }
            else
            {
                // Reached only when AnnuityId is 0, so PolicyId must then be set, because this
                // branch reads PolicyId.Value.
                annuityId =
                    await
                        fendeVanDbContext.Annuities.Where(x => x.PolicyId == query.PolicyId.Value)
                            .Select(x => x.AnnuityId)
                            .FirstOrDefaultAsync();
            }

            // 0 means no annuity was found, because FirstOrDefaultAsync defaults the projected
            // int; the response goes back with Classes null and no message.
            if (annuityId == 0)
            {
                return queryResponse;
            }

            // TryGet can yield null; in that case Classes is left null as well.
            var policyAnnuityProductManager = _fendeVanKernel.TryGet<IPolicyAnnuityProductManager>();

            if (policyAnnuityProductManager != null)
            {
                queryResponse.Classes = policyAnnuityProductManager.RetrieveAvailableCaseTransactionClasses(annuityId, query.TransactionType);
            }
            return queryResponse;
        }
    }
}

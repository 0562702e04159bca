/*
 * Reports which case transaction types apply to a policy. It loads the first annuity whose
 * PolicyId matches from the Common schema and lets ICaseTransactionHelper build a flag for each
 * type from it. When no annuity matches, the helper receives null and its own logic decides the
 * flags.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries
{
    public class GetAvailableCaseTransactionTypesQuery : IAsyncRequest<GetAvailableCaseTransactionTypesQueryResponse>
    {
        public int? PolicyId { get; set; }
    }

    public class GetAvailableCaseTransactionTypesQueryHandler : IAsyncRequestHandler<GetAvailableCaseTransactionTypesQuery, GetAvailableCaseTransactionTypesQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICaseTransactionHelper _caseTransactionHelper;

        public GetAvailableCaseTransactionTypesQueryHandler(IFendeVanDbContextFactory dbContextFactory, ICaseTransactionHelper caseTransactionHelper)
        {
            _dbContextFactory = dbContextFactory;
            _caseTransactionHelper = caseTransactionHelper;
        }

        [Logging]
        public virtual async Task<GetAvailableCaseTransactionTypesQueryResponse> HandleAsync(GetAvailableCaseTransactionTypesQuery query)
        {
            var queryResponse = new GetAvailableCaseTransactionTypesQueryResponse();

            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var annuity = await dbContext.Annuities.FirstOrDefaultAsync(a => a.PolicyId == query.PolicyId);
            // The map comes entirely from the helper; this handler adds no entries and no messages
            // of its own.
            queryResponse.AvailableCaseTransaction = _caseTransactionHelper.GetTransactionTypesList(annuity);

            return queryResponse;
        }
    }
}

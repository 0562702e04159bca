/*
 * Answers a transactions-information query for one policy: RunAsync loads the policy by id from
 * the Core schema context, then passes it to GetTransactionsQueryResponse, which asks the annuity
 * transaction list helper for the transactions of the policy's first annuity. When no policy has
 * that id, the response comes back with CaseTransactions left unset instead of failing.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Transactions.Queries.Helpers
{
    [Bind]
    public class GetTransactionsInformationsQueryHelper : IGetTransactionsInformationsQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAnnuityTransactionListHelper _annuityTransactionListHelper;

        public GetTransactionsInformationsQueryHelper(IFendeVanDbContextFactory dbContextFactory, IAnnuityTransactionListHelper annuityTransactionListHelper )
        {
            _dbContextFactory = dbContextFactory;
            _annuityTransactionListHelper = annuityTransactionListHelper;
        }

        public async Task<GetTransactionsInformationsQueryResponse> RunAsync(GetTransactionsInformationsQuery query)
        {
            var policy = await _dbContextFactory.Get(SchemaName.Core)
                .Policies
                .FirstOrDefaultAsync(c => c.PolicyId == query.PolicyId);

            return await GetTransactionsQueryResponse(policy);
        }

        private async Task<GetTransactionsInformationsQueryResponse> GetTransactionsQueryResponse(Models.Policy policy)
        {
            var queryResponse = new GetTransactionsInformationsQueryResponse();

            // Only the policy's first annuity is used, and First throws if the policy has no
            // annuities; the true flag goes to RetrieveAsync unchanged.
            if (policy != null)
            {
                    queryResponse.CaseTransactions =
                        await _annuityTransactionListHelper.RetrieveAsync(policy.Annuities.First(), true);
            }

            return queryResponse;
        }
    }
}

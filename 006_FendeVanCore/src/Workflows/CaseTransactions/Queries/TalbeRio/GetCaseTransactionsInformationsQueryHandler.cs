/*
 * Returns the case transaction information list for a policy's first annuity and sets
 * DisplayTransactionClass on each item. That flag is true unless the policy's product code equals
 * one fixed code string. The async and sync entry points mirror each other. Each loads the policy
 * by PolicyId from the Common schema and hands it to a matching private builder. The async builder
 * calls GetCaseTransactionInformationListASync with true. The sync builder calls
 * GetCaseTransactionInformationList with no flag. An unknown policy id yields a response whose
 * CaseTransactions is left unset.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using ShortBus;
using System.Data.Entity;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio
{
    [Bind("TalbeRio")]
    public class GetCaseTransactionsInformationsQueryHandler : IAsyncRequestHandler<GetCaseTransactionsInformationsQuery, GetCaseTransactionsInformationsQueryResponse>,
        IRequestHandler<GetCaseTransactionsInformationsQuery, GetCaseTransactionsInformationsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICaseTransactionHelper _caseTransactionHelper;

        public GetCaseTransactionsInformationsQueryHandler(IFendeVanDbContextFactory dbContextFactory, ICaseTransactionHelper caseTransactionHelper)
        {
            _dbContextFactory = dbContextFactory;
            _caseTransactionHelper = caseTransactionHelper;
        }

        [Logging]
        public virtual async Task<GetCaseTransactionsInformationsQueryResponse> HandleAsync(GetCaseTransactionsInformationsQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            // FirstOrDefaultAsync gives null for an unknown id, and the builder checks for that
            // instead of this method.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == query.PolicyId);

            return await GetCaseTransactionsQueryResponseAsync(policy);
        }

        public virtual GetCaseTransactionsInformationsQueryResponse Handle(GetCaseTransactionsInformationsQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var policy = dbContext.Policies.FirstOrDefault(c => c.PolicyId == query.PolicyId);

            return GetCaseTransactionsQueryResponse(policy);
        }

        private async Task<GetCaseTransactionsInformationsQueryResponse> GetCaseTransactionsQueryResponseAsync(
            Policy policy)
        {
            var queryResponse = new GetCaseTransactionsInformationsQueryResponse();

            // A null policy skips the helper call, so the freshly constructed response is returned
            // unchanged.
            if (policy != null)
            {
                // Only the first annuity is used. First throws if the policy has none.
                queryResponse.CaseTransactions =
                    await
                        _caseTransactionHelper.GetCaseTransactionInformationListASync(policy.Annuities.First(), true);

                foreach (var caseTransaction in queryResponse.CaseTransactions)
                {
                    // The comparison depends only on the policy, so every item receives the same
                    // value.
                    caseTransaction.DisplayTransactionClass = policy.PolicyProductCode != "d5aad4cf-d674-44ce-aa8f-93a301d16846";
                }
            }

            return queryResponse;
        }

        private GetCaseTransactionsInformationsQueryResponse GetCaseTransactionsQueryResponse(
            Policy policy)
        {
            var queryResponse = new GetCaseTransactionsInformationsQueryResponse();

            if (policy != null)
            {
                // Unlike the async builder, no true argument is passed here. Apart from that, the
                // steps and the per-item flag are the same.
                queryResponse.CaseTransactions = _caseTransactionHelper.GetCaseTransactionInformationList(policy.Annuities.First());

                foreach (var caseTransaction in queryResponse.CaseTransactions)
                {
                    caseTransaction.DisplayTransactionClass = policy.PolicyProductCode != "d5aad4cf-d674-44ce-aa8f-93a301d16846";
                }
            }

            return queryResponse;
        }

    }
}

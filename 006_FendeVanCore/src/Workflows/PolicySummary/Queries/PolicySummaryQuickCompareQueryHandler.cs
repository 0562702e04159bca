/*
 * Assembles the quick-compare summary for one policy from three sources: the policy row in the
 * default schema, an optional quick-compare helper from the kernel, and a
 * QuickCompareScenarioQuery sent through the mediator. The policy's stored flags give
 * CalcResultsAreUpToDate and ShowQuickCompare. The helper, when one is bound, decides
 * IsQuickCompareEnabled. The scenario query supplies the limited-pay flag and the scenario list.
 * IncludeQuickCompareAmounts is handed through to the scenario query unchanged.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;
using FendeVan.Core.Workflows.Portfolios.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    [Bind]
    public class PolicySummaryQuickCompareQueryHandler : IAsyncRequestHandler<
        PolicySummaryQuickCompareQuery,
        PolicySummaryQuickCompareQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly IMediator _mediator;

        private readonly IFendeVanKernel _fendeVanKernel;

        public PolicySummaryQuickCompareQueryHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IFendeVanKernel fendeVanKernel
        )
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<PolicySummaryQuickCompareQueryResponse> HandleAsync(
            PolicySummaryQuickCompareQuery query
        )
        {
            var response = new PolicySummaryQuickCompareQueryResponse();

            // The policy must exist, since its fields are read below without a null check.
            var policy = await _dbContextFactory
                .Get(Core.Models.Constants.SchemaName.Default)
                .Policies
                .FirstOrDefaultAsync(p => p.PolicyId == query.PolicyId);

            // TryGet can give null when no helper is available, and that case is treated as quick
            // compare being enabled.
            var quickCompareHelper =
                _fendeVanKernel.TryGet<IPolicySummaryQuickCompareQueryHelper>();

            response.PolicyId = query.PolicyId;
            response.CalcResultsAreUpToDate = policy.CalcResultsAreUpToDate;
            // Short-circuit: with no helper the flag is true and nothing is awaited. With a
            // helper, its answer for this policy decides the flag.
            response.IsQuickCompareEnabled =
                quickCompareHelper == null
                || await quickCompareHelper.IsQuickCompareEnabled(query.PolicyId);

            response.ShowQuickCompare = policy.QuickCompareEnabled;

            var quickCompareScenarioQuery = new QuickCompareScenarioQuery
            {
                PolicyId = query.PolicyId,
                IncludeQuickCompareAmounts = query.IncludeQuickCompareAmounts
            };

            var quickCompareResponse = await _mediator.RequestAsync(quickCompareScenarioQuery);
            response.IsLimitedPay = quickCompareResponse.Data.IsLimitedPay;
            // Replaces the empty list created by the response constructor with the scenario
            // query's list.
            response.QuickCompareScenarios = quickCompareResponse.Data.QuickCompareScenarios;

            return response;
        }
    }
}

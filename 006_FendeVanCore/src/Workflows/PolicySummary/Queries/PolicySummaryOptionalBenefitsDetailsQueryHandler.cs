/*
 * Answers the optional benefits details request by asking the injected query helper for the
 * policy's benefit details and wrapping them in a new response. The handler keeps no state beyond
 * that helper. Each call awaits the helper once, so any lookup or shaping of benefit data happens
 * inside the helper.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    [Bind]
    public class PolicySummaryOptionalBenefitsDetailsQueryHandler : IAsyncRequestHandler<
        PolicySummaryOptionalBenefitsDetailsQuery,
        PolicySummaryOptionalBenefitsDetailsQueryResponse
    >
    {
        private readonly IPolicySummaryOptionalBenefitsQueryHelper _policySummaryOptionalBenefitsQueryHelper;

        public PolicySummaryOptionalBenefitsDetailsQueryHandler(
            IPolicySummaryOptionalBenefitsQueryHelper policySummaryOptionalBenefitsQueryHelper
        )
        {
            _policySummaryOptionalBenefitsQueryHelper = policySummaryOptionalBenefitsQueryHelper;
        }

        [Logging]
        public virtual async Task<PolicySummaryOptionalBenefitsDetailsQueryResponse> HandleAsync(
            PolicySummaryOptionalBenefitsDetailsQuery query
        )
        {
            // The query's PolicyId goes to the helper as is, and whatever list the helper returns
            // is assigned to OptionalBenefits unchanged.
            var response = new PolicySummaryOptionalBenefitsDetailsQueryResponse
            {
                OptionalBenefits = await _policySummaryOptionalBenefitsQueryHelper
                    .RetrieveDetailsInformation(query.PolicyId)
            };

            return response;
        }
    }
}

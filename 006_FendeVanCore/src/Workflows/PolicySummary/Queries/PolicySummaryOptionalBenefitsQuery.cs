/*
 * Answers an optional-benefits query by passing its policy id to an injected helper and wrapping
 * the list the helper returns in a response. The handler does no work of its own beyond that call.
 */
using FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;
using FendeVan.Core.Workflows.PolicySummary.Queries.Information;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    [Bind]
    public class PolicySummaryOptionalBenefitsQueryHandler : IAsyncRequestHandler<PolicySummaryOptionalBenefitsQuery, PolicySummaryOptionalBenefitsQueryResponse>
    {
        private readonly IPolicySummaryOptionalBenefitsQueryHelper _policySummaryOptionalBenefitsQueryHelper;

        public PolicySummaryOptionalBenefitsQueryHandler(IPolicySummaryOptionalBenefitsQueryHelper policySummaryOptionalBenefitsQueryHelper)
        {
            _policySummaryOptionalBenefitsQueryHelper = policySummaryOptionalBenefitsQueryHelper;
        }

        [Logging]
        public virtual async Task<PolicySummaryOptionalBenefitsQueryResponse> HandleAsync(PolicySummaryOptionalBenefitsQuery query)
        {
            // Unlike the client and policy details handlers, there is no zero-id check here; the
            // id goes straight to the helper, and only OptionalBenefits is set, so the response's
            // PolicyId keeps its default.
            return new PolicySummaryOptionalBenefitsQueryResponse { OptionalBenefits = await _policySummaryOptionalBenefitsQueryHelper.RetrieveDetailsInformation(query.PolicyId) };
        }
    }

    public class PolicySummaryOptionalBenefitsQuery : IAsyncRequest<PolicySummaryOptionalBenefitsQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    public class PolicySummaryOptionalBenefitsQueryResponse : QueryResponse
    {
        /// <summary>
        /// Not filled by the handler above.
        /// </summary>
        public int PolicyId { get; set; }

        public List<PolicySummaryOptionalBenefitDetailsInformation> OptionalBenefits { get; set; }
    }
}

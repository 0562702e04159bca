/*
 * Serves the policy context query through both the synchronous and the asynchronous request
 * pipelines. Each path builds its response from the same helper call, passing portfolio id first
 * and policy id second, and sets no other response fields.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.CurrentInformation.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.CurrentInformation
{
    [Bind]
    public class PolicyContextQueryHandler
        : IAsyncRequestHandler<PolicyContextQuery, PolicyContextQueryResponse>,
            IRequestHandler<PolicyContextQuery, PolicyContextQueryResponse>
    {
        private readonly IPolicyContextQueryHelper _policyContextQueryHelper;

        public PolicyContextQueryHandler(IPolicyContextQueryHelper policyContextQueryHelper)
        {
            _policyContextQueryHelper = policyContextQueryHelper;
        }

        /// <summary>
        /// Marked async but awaits nothing, so the helper runs synchronously and its result is
        /// wrapped in a completed task. Any exception from the helper surfaces when the task is
        /// awaited, not at call time.
        /// </summary>
        public async Task<PolicyContextQueryResponse> HandleAsync(
            PolicyContextQuery request)
        {
            return new PolicyContextQueryResponse
            {
                PolicyContextInformation = _policyContextQueryHelper
                    .GetAllPolicyContextForPortfolio(request.PortfolioId, request.PolicyId)
            };
        }

        /// <summary>
        /// Returns the same result as HandleAsync, so the mapping must be kept identical in both
        /// methods.
        /// </summary>
        public PolicyContextQueryResponse Handle(PolicyContextQuery request)
        {
            return new PolicyContextQueryResponse
            {
                PolicyContextInformation = _policyContextQueryHelper
                    .GetAllPolicyContextForPortfolio(request.PortfolioId, request.PolicyId)
            };
        }
    }
}

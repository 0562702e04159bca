/*
 * Serves PolicyQuery both asynchronously and synchronously. Both paths read the policy through
 * IGetPolicyHelper and copy its fields into a PolicyQueryResponse with one shared mapping method.
 * A HelperException from the helper becomes a response message instead of propagating, and the
 * response returns with only that message. Only the async path also asks the portfolio helper
 * whether the case is dirty, so a response from Handle always leaves IsDirty false.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Exceptions;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    [Bind]
    public class PolicyQueryHandler : IAsyncRequestHandler<PolicyQuery, PolicyQueryResponse>, IRequestHandler<PolicyQuery, PolicyQueryResponse>
    {
        private readonly IGetPolicyHelper _getPolicyHelper;
        private readonly IPortfolioQueryHelper _portfolioQueryHelper;

        public PolicyQueryHandler(IGetPolicyHelper getPolicyHelper, IPortfolioQueryHelper portfolioQueryHelper)
        {
            _getPolicyHelper = getPolicyHelper;
            _portfolioQueryHelper = portfolioQueryHelper;
        }

        [Logging]
        public virtual async Task<PolicyQueryResponse> HandleAsync(PolicyQuery query)
        {
            var queryResponse = new PolicyQueryResponse();

            // Declared outside the try so it can be used after the catch. The catch returns, so
            // the variable is always assigned when the code below runs.
            PolicyInformation policyInformation;
            try
            {
                policyInformation = await _getPolicyHelper.GetPolicyAsync(query.PolicyId);
            }
            catch (HelperException helperException)
            {
                // Only HelperException is caught. Any other exception from the helper propagates
                // to the caller.
                queryResponse.Messages.Add(helperException.ExceptionMessage);
                return queryResponse;
            }

            MapPolicyInformation(policyInformation, queryResponse);

            // The dirty check uses the PortfolioId of the loaded policy and runs as a second
            // awaited call after mapping.
            queryResponse.IsDirty = await _portfolioQueryHelper.CaseIsDirtyAsync(policyInformation.PortfolioId);

            return queryResponse;
        }

        /// <summary>
        /// Synchronous entry point with the same error handling. It skips the portfolio dirty
        /// check.
        /// </summary>
        [Logging]
        public virtual PolicyQueryResponse Handle(PolicyQuery query)
        {
            var queryResponse = new PolicyQueryResponse();

            PolicyInformation policyInformation;
            try
            {
                policyInformation = _getPolicyHelper.GetPolicy(query.PolicyId);
            }
            catch (HelperException helperException)
            {
                queryResponse.Messages.Add(helperException.ExceptionMessage);
                return queryResponse;
            }

            MapPolicyInformation(policyInformation,queryResponse);

            return queryResponse;
        }

        /// <summary>
        /// Map policy Information
        /// </summary>
        /// <param name="policyInformation"></param>
        /// <param name="policyQueryResponse"></param>
        private void MapPolicyInformation(PolicyInformation policyInformation,PolicyQueryResponse policyQueryResponse)
        {
            // Copies the fields one by one. The last assignment replaces the empty Metadata list
            // created by the response constructor with the list from policyInformation.
            policyQueryResponse.PortfolioId = policyInformation.PortfolioId;
            policyQueryResponse.PolicyId = policyInformation.PolicyId;
            policyQueryResponse.PolicyProductCode = policyInformation.PolicyProductCode;
            policyQueryResponse.IssueStateCode = policyInformation.IssueStateCode;
            policyQueryResponse.Description = policyInformation.Description;
            policyQueryResponse.DateCreated = policyInformation.DateCreated;
            policyQueryResponse.AgentId = policyInformation.AgentId;
            policyQueryResponse.AgentFirstName = policyInformation.AgentFirstName;
            policyQueryResponse.AgentLastName = policyInformation.AgentLastName;
            policyQueryResponse.PaymentMode = policyInformation.PaymentMode;
            policyQueryResponse.ExistsInSnapshotContext = policyInformation.ExistsInSnapshotContext;
            policyQueryResponse.CalcResultsAreUpToDate = policyInformation.CalcResultsAreUpToDate;
            policyQueryResponse.CalcResultsAreAvailable = policyInformation.CalcResultsAreAvailable;
            policyQueryResponse.IsOwner = policyInformation.IsOwner;
            policyQueryResponse.PremiumDiscount = policyInformation.PremiumDiscount;
            policyQueryResponse.IsPremiumDiscountApproved = policyInformation.IsPremiumDiscountApproved;
            policyQueryResponse.MarginalTaxRate = policyInformation.MarginalTaxRate;
            policyQueryResponse.TaxStrategy = policyInformation.TaxStrategy;
            policyQueryResponse.Metadata = policyInformation.Metadata;
        }

    }
}

/*
 * Answers a policy-limit query by loading one policy's portfolio, product code, issue state,
 * annuities, their transactions and its insureds. It then compares those counts with the limits of
 * a limitator built for the policy's product. HandleAsync and Handle run the same projection, one
 * async and one blocking. Both hand the result to InnerPolicyLimitQueryHandler, which fills in the
 * response. If no policy matches the id, the response holds one error message and default values.
 * The product definition comes from the current-information service when it has one, and otherwise
 * from a mediator PolicyProductQuery keyed by product code and issue state.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Limitation;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Queries.TalbeRio
{
    /// <summary>
    /// The same query is served through both the async and the sync handler interfaces, so the two
    /// Handle methods must be kept in step.
    /// </summary>
    public class PolicyLimitQueryHandler : IAsyncRequestHandler<PolicyLimitQuery, PolicyLimitQueryResponse>,
        IRequestHandler<PolicyLimitQuery, PolicyLimitQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILimitatorFactory _limitatorFactory;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;

        public PolicyLimitQueryHandler(
            IFendeVanDbContextFactory dbContextFactory,
            ILimitatorFactory limitatorFactory,
            IMediator mediator,
            ICurrentInformationService currentInformationService
        )
        {
            _dbContextFactory = dbContextFactory;
            _limitatorFactory = limitatorFactory;
            _mediator = mediator;
            _currentInformationService = currentInformationService;
        }


        [Logging]
        public virtual async Task<PolicyLimitQueryResponse> HandleAsync(PolicyLimitQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.dbo);
            var response = new PolicyLimitQueryResponse();


            // The projection pulls only the scalar fields it needs plus the navigation
            // collections. Transactions is flattened across all of the policy's annuities.
            // FirstOrDefaultAsync yields null when no policy has the given id.
            var queryResult = await dbContext.Policies
                .Where(p => p.PolicyId == query.PolicyId)
                .Select(p => new
                {
                    p.PortfolioId,
                    p.PolicyProductCode,
                    p.IssueStateCode,
                    p.Annuities,
                    Transactions = p.Annuities.SelectMany(c => c.Transactions),
                    p.Insureds
                })
                .FirstOrDefaultAsync();

            // On the early return, PortfolioId, Limitator and every count and flag stay at their
            // default values. Only the error message is set.
            if (queryResult == null)
            {
                response.Messages.Add(new Message("ErrorPolicyLimitQueryAsync", MessageSeverity.Error,
                    "PolicyEntityNotFound"));
                return response;
            }

            return InnerPolicyLimitQueryHandler(queryResult.PortfolioId,
                queryResult.PolicyProductCode,
                queryResult.IssueStateCode,
                queryResult.Annuities, queryResult.Transactions,
                queryResult.Insureds,
                response);
        }

        [Logging]
        public virtual PolicyLimitQueryResponse Handle(PolicyLimitQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.dbo);
            var response = new PolicyLimitQueryResponse();


            // Same projection as HandleAsync, but executed synchronously with FirstOrDefault.
            var queryResult = dbContext.Policies
                .Where(p => p.PolicyId == query.PolicyId)
                .Select(p => new
                {
                    p.PortfolioId,
                    p.PolicyProductCode,
                    p.IssueStateCode,
                    p.Annuities,
                    Transactions = p.Annuities.SelectMany(c => c.Transactions),
                    p.Insureds
                })
                .FirstOrDefault();

            if (queryResult == null)
            {
                response.Messages.Add(new Message("ErrorPolicyLimitQueryAsync", MessageSeverity.Error,
                    "PolicyEntityNotFound"));
                return response;
            }

            return InnerPolicyLimitQueryHandler(queryResult.PortfolioId,
                queryResult.PolicyProductCode,
                queryResult.IssueStateCode,
                queryResult.Annuities,
                queryResult.Transactions,
                queryResult.Insureds,
                response);
        }


        /// <summary>
        /// Fills the response passed in and returns that same instance. Transactions are counted by
        /// type. For example, ElectIncome, ElectIncome and RecurringWithdrawal give 2 elect-income
        /// and 1 recurring-withdrawal transactions.
        /// </summary>
        private PolicyLimitQueryResponse InnerPolicyLimitQueryHandler(int portfolioId,
            string policyProductCode,
            string issueStateCode,
            ICollection<Core.Models.Annuity> annuities,
            IEnumerable<Core.Models.Transaction> transactions,
            ICollection<Core.Models.Insured> insureds,
            PolicyLimitQueryResponse queryResponse)
        {
            var policyProduct = GetPolicyProduct(policyProductCode, issueStateCode);
            // The limitator is picked from the resolved product, and its Min/Max counts drive
            // every flag below.
            var policyLimitator = _limitatorFactory.GetLimitator(policyProduct);

            queryResponse.PortfolioId = portfolioId;
            queryResponse.PolicyProductCode = policyProductCode;
            queryResponse.Limitator = policyLimitator;
            queryResponse.NumberOfElectIncomeTransactions = transactions.Count(c =>
                c.TransactionType == Core.Models.Constants.TransactionType.ElectIncome);
            queryResponse.NumberOfRecurringWithdrawalTransactions = transactions.Count(c =>
                c.TransactionType == Core.Models.Constants.TransactionType.RecurringWithdrawal);
            queryResponse.NumberOfAnnuities = annuities.Count();
            // All comparisons are inclusive. With MaxNbOfInsureds 2 and 2 insureds,
            // InsuredMaxReached is true. With MinNbOfInsureds 1 and 1 insured, InsuredMinReached
            // is true.
            queryResponse.InsuredMaxReached = insureds.Count >= policyLimitator.MaxNbOfInsureds;
            // The Coverage flags are computed from the annuity count, not from a separate coverage
            // collection.
            queryResponse.CoverageMaxReached = annuities.Count() >= policyLimitator.MaxNbOfAnnuities;
            queryResponse.InsuredMinReached = insureds.Count <= policyLimitator.MinNbOfInsureds;
            // CoverageMinReached tests at or below the minimum, while AnnuityMinReached tests at
            // or above it. With MinNbOfAnnuities 1 and exactly 1 annuity, both are true. With 3
            // annuities, only AnnuityMinReached is true.
            queryResponse.CoverageMinReached = annuities.Count() <= policyLimitator.MinNbOfAnnuities;
            queryResponse.AnnuityMinReached = annuities.Count() >= policyLimitator.MinNbOfAnnuities;
            // AnnuityMaxReached uses the same comparison as CoverageMaxReached, so the two always
            // hold the same value.
            queryResponse.AnnuityMaxReached = annuities.Count() >= policyLimitator.MaxNbOfAnnuities;
            return queryResponse;
        }

        /// <summary>
        /// Current information takes precedence. When it is present, both code parameters are
        /// ignored and its product is returned as is.
        /// </summary>
        private Core.Models.ACORD2.PolicyProduct GetPolicyProduct(string policyProductCode,
            string issueStateCode)
        {
            if (_currentInformationService.HasCurrentInformation())
                return _currentInformationService.GetPolicyProduct();

            // This mediator request is synchronous and is used by both HandleAsync and Handle.
            // Only the Data of the PolicyProductQuery response is returned.
            return _mediator.Request(new PolicyProductQuery
            {
                JurisdictionCode = issueStateCode,
                PolicyProductCode = policyProductCode
            }).Data;
        }
    }
}

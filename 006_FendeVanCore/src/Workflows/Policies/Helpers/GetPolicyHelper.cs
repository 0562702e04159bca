/*
 * Loads one policy from the product schema context with its metadata and its portfolio's agent. It
 * fails with a HelperException when no policy matches, and otherwise maps the policy into a
 * PolicyInformation. Alongside the entity it gathers whether illustration results exist, whether
 * the portfolio is present in the snapshot context, and who the current agent is; the current
 * agent decides IsOwner. An async and a sync method run the same steps, and the async one starts
 * the two existence checks together and awaits both before mapping. Both build the same result, so
 * a change to one mapping has to be copied to the other.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    [Bind]
    public class GetPolicyHelper : IGetPolicyHelper
    {
        /// <summary>
        /// Supplies both the product schema context for the policy query and the separate snapshot
        /// context for the portfolio check.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Answers whether illustration results are stored for a policy id; its async form runs
        /// alongside the snapshot check.
        /// </summary>
        private readonly IIllustrationResponseExistsHelper _illustrationResponseExistsHelper;
        /// <summary>
        /// Provides the current agent whose AgentId is compared with the portfolio's AgentId to set
        /// IsOwner.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IIllustrationResourceTool _illustrationResourceTool;


        public GetPolicyHelper(IFendeVanDbContextFactory dbContextFactory, 
            IIllustrationResponseExistsHelper illustrationResponseExistsHelper,
            ICurrentInformationService currentInformationService,
            IIllustrationResourceTool illustrationResourceTool)
        {
            _currentInformationService = currentInformationService;
            _illustrationResourceTool  = illustrationResourceTool;
            _dbContextFactory = dbContextFactory;
            _illustrationResponseExistsHelper = illustrationResponseExistsHelper;
        }

        /// <summary>
        /// Gets a policy asynchronously
        /// </summary>
        /// <param name="policyId">An integer representing the policy id</param>
        /// <returns>A task containing the policy information</returns>
        public async Task<PolicyInformation> GetPolicyAsync(int policyId)
        {
            //Get policy entity
            var policyEntity = await _dbContextFactory.Get(SchemaName.Product).Policies
                .Where(p => p.PolicyId == policyId)
                .Include(p => p.Metadata)
                .Include(p => p.Portfolio.Agent)
                .FirstOrDefaultAsync();

            //Validate policy exists
            if (policyEntity == null)
            {
                // The message key differs between the async and sync paths (ErrorOnCaseQueryAsync
                // versus ErrorOnCaseQuerySync), while the detail key PolicyEntityNotFound is
                // shared.
                throw new HelperException(
                    new Message("ErrorOnCaseQueryAsync", MessageSeverity.Error, "PolicyEntityNotFound"));
            }

            //Does this instance of a policy have CalcResults
            var illustrationResponseExists = _illustrationResponseExistsHelper.ExistsAsync(new IllustrationResponseExistsQuery()
            {
                PolicyId = policyEntity.PolicyId
            });

            //Does this case exist in the snapshot context
            var snapshotContext = _dbContextFactory.Get<ISnapshotDbContext>();
            // Not awaited here: this query and the illustration check are both running when
            // Task.WhenAll is reached, and WhenAll throws if either one faulted.
            var caseExistsInSnapshot = snapshotContext.Portfolios
                .AnyAsync(i => i.PortfolioId == policyEntity.PortfolioId);

            //wait for both asynchronous calls
            await Task.WhenAll(illustrationResponseExists, caseExistsInSnapshot);
            // .Result does not block at this point because WhenAll has already completed both
            // tasks.
            var calcResultsAreAvailable = illustrationResponseExists.Result;
            
            //Get the current agent
            var currentAgent = await _currentInformationService
                .GetCurrentAgent()
                ;
            
            // Include loaded Portfolio and Agent with the policy, so the mapping reads them from
            // the loaded entity. Description falls back to the default case name when the
            // portfolio name is null, empty or whitespace, so "  " becomes the default. Blank
            // agent names become string.Empty, and a null MarginalTaxRate or TaxStrategy becomes
            // its type's default value.
            return new PolicyInformation
            {
                PortfolioId               = policyEntity.Portfolio.PortfolioId,
                PolicyProductCode         = policyEntity.PolicyProductCode,
                IssueStateCode            = policyEntity.IssueStateCode,
                DateCreated               = policyEntity.Portfolio.CreatedDate,
                Description               = string.IsNullOrWhiteSpace(policyEntity.Portfolio.Name)
                                            ? _illustrationResourceTool.GetDefaultCaseName()
                                            : policyEntity.Portfolio.Name,
                AgentId                   = policyEntity.Portfolio.AgentId,
                PaymentMode               = policyEntity.PaymentMode,
                ExistsInSnapshotContext   = caseExistsInSnapshot.Result,
                CalcResultsAreUpToDate    = policyEntity.CalcResultsAreUpToDate,
                CalcResultsAreAvailable   = calcResultsAreAvailable,
                AgentFirstName            = !string.IsNullOrWhiteSpace(policyEntity.Portfolio.Agent.FirstName) ? policyEntity.Portfolio.Agent.FirstName : string.Empty,
                AgentLastName             = !string.IsNullOrWhiteSpace(policyEntity.Portfolio.Agent.LastName) ? policyEntity.Portfolio.Agent.LastName : string.Empty,
                IsOwner                   = policyEntity.Portfolio.AgentId == currentAgent.AgentId,
                PremiumDiscount           = policyEntity.PremiumDiscount,
                IsPremiumDiscountApproved = policyEntity.IsPremiumDiscountApproved,
                PolicyId                  = policyEntity.PolicyId,
                MarginalTaxRate           = policyEntity.MarginalTaxRate.GetValueOrDefault(),
                TaxStrategy               = policyEntity.TaxStrategy.GetValueOrDefault(),
                Metadata = policyEntity.Metadata
            };
        }

        /// <summary>
        /// Gets a policy synchronously
        /// </summary>
        /// <param name="policyId">An integer representing the policy id</param>
        /// <returns>The policy information</returns>
        public PolicyInformation GetPolicy(int policyId)
        {
            //Get Policy Entity
            var productDbContext = _dbContextFactory.Get(SchemaName.Product);
            // Same query as the async path but run synchronously with FirstOrDefault, which
            // returns null when no policy has this id.
            var policyEntity = productDbContext.Policies
                .Where(p => p.PolicyId == policyId)
                .Include(p => p.Metadata)
                .Include(p => p.Portfolio.Agent)
                .FirstOrDefault();

            //Validate policy exists
            if (policyEntity == null)
            {
                throw new HelperException(
                    new Message("ErrorOnCaseQuerySync", MessageSeverity.Error, "PolicyEntityNotFound"));
            }

            //Does this instance of a policy have CalcResults
            var calcResultsAreAvailable = _illustrationResponseExistsHelper.Exists(new IllustrationResponseExistsQuery()
            {
                PolicyId = policyEntity.PolicyId
            });

            //Does this case exist in the snapshot context
            var caseExistsInSnapshot = _dbContextFactory.Get<ISnapshotDbContext>()
                .Portfolios.Any(i => i.PortfolioId == policyEntity.PortfolioId);

            //Get the current agent
            var currentAgent = _currentInformationService.GetCurrentAgentSync();

            // Mirrors the async mapping field for field, except that ExistsInSnapshotContext and
            // CalcResultsAreAvailable are plain bools from the synchronous checks rather than task
            // results. Example: portfolio AgentId 7 and current agent 7 give IsOwner true.
            return new PolicyInformation
            {
                PortfolioId               = policyEntity.Portfolio.PortfolioId,
                PolicyProductCode         = policyEntity.PolicyProductCode,
                IssueStateCode            = policyEntity.IssueStateCode,
                DateCreated               = policyEntity.Portfolio.CreatedDate,
                Description               = string.IsNullOrWhiteSpace(policyEntity.Portfolio.Name)
                                            ? _illustrationResourceTool.GetDefaultCaseName()
                                            : policyEntity.Portfolio.Name,
                AgentId                   = policyEntity.Portfolio.AgentId,
                PaymentMode               = policyEntity.PaymentMode,
                ExistsInSnapshotContext   = caseExistsInSnapshot,
                CalcResultsAreUpToDate    = policyEntity.CalcResultsAreUpToDate,
                CalcResultsAreAvailable   = calcResultsAreAvailable,
                AgentFirstName            = !string.IsNullOrWhiteSpace(policyEntity.Portfolio.Agent.FirstName) ? policyEntity.Portfolio.Agent.FirstName : string.Empty,
                AgentLastName             = !string.IsNullOrWhiteSpace(policyEntity.Portfolio.Agent.LastName) ? policyEntity.Portfolio.Agent.LastName : string.Empty,
                IsOwner                   = policyEntity.Portfolio.AgentId == currentAgent.AgentId,
                PremiumDiscount           = policyEntity.PremiumDiscount,
                IsPremiumDiscountApproved = policyEntity.IsPremiumDiscountApproved,
                PolicyId                  = policyEntity.PolicyId,
                MarginalTaxRate           = policyEntity.MarginalTaxRate.GetValueOrDefault(),
                TaxStrategy               = policyEntity.TaxStrategy.GetValueOrDefault(),
                Metadata = policyEntity.Metadata
            };
        }
    }
}

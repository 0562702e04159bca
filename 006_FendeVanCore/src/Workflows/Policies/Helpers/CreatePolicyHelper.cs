/*
 * Builds and saves a new policy. It reuses the portfolio whose id is given or creates one, looks
 * up the product configuration for the product code and issue state, and assembles the policy
 * entity. An initialization helper then fills in the policy before it is added to the context. The
 * first save writes the policy, and two counter metadata rows follow with their own saves so they
 * can use the stored PolicyId. All database work goes through the context the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;
using PortfolioConstants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    [Bind]
    public class CreatePolicyHelper : ICreatePolicyHelper
    {
        private readonly ICreatePortfolioHelper            _createPortfolioHelper;
        /// <summary>
        /// Used as a service locator: IPolicyProductHelper and IInitializePolicyHelper are fetched
        /// from it on each call instead of through the constructor.
        /// </summary>
        private readonly IFendeVanKernel           _fendeVanKernel;
        private readonly IPolicyNameHelper                    _policyNameHelper;

        public CreatePolicyHelper(ICreatePortfolioHelper createPortfolioHelper,
            IFendeVanKernel fendeVanKernel,
            IPolicyNameHelper policyNameHelper)
        {
            _createPortfolioHelper           = createPortfolioHelper;
            _fendeVanKernel         = fendeVanKernel;
            _policyNameHelper = policyNameHelper;
        }

        /// <summary>
        /// Creates a new policy using the passed in policy type
        /// </summary>
        /// <param name="createPolicyInformation">Contains policy creation information</param>
        /// <param name="dbContext">Contains the DbContext where this should be created</param>
        /// <returns>Thr policy that was created</returns>
        [Infrastructure.Interceptors.UsageMetric(Engines.UsageMetrics.Constants.UsageMetricType.NewIllustration)]
        public async Task<Policy> Create(CreatePolicyInformation createPolicyInformation, IFendeVanDbContext dbContext)
        {
            //Get or create the portfolio
            var portfolioEntity = await GetOrCreatePortfolio(createPolicyInformation, dbContext);

            // Get PolicyProductConfiguration
            var policyProductConfiguration = GetPolicyProductConfiguration(
                createPolicyInformation.IssueStateCode, 
                createPolicyInformation.PolicyProductCode);

            //Create the policy entity from the policy configuration
            var policyEntity = await CreatePolicy(portfolioEntity, policyProductConfiguration, createPolicyInformation);
            
            //Initialize the policy
            await _fendeVanKernel.Get<IInitializePolicyHelper>().Initialize(policyEntity, createPolicyInformation.ClientInformation);

            //Do not include portfolio as entity Framework will try to save it again
            if (policyEntity.PortfolioId != 0)
            {
                // When PortfolioId is 0 the portfolio has no key yet, so the reference is kept and
                // Add can carry the unsaved portfolio in together with the policy.
                policyEntity.Portfolio = null;
            }

            //Add policy entity to policies and save changes
            dbContext.Policies.Add(policyEntity);
            
            // This save must come before the counters below, because they build their rows from
            // policy.PolicyId.
            await dbContext.SaveChangesAsync(false);

            //Initialize policy metada counters
            await InitializeInsuredCounter(dbContext, policyEntity);
            // The insureds counter is always written, but the coverages counter is skipped for a
            // policy with no coverages, so readers cannot assume both rows exist.
            await InitializeCoveragesCounter(dbContext, policyEntity);

            // Return newly created policy entity
            return policyEntity;
        }

        /// <summary>
        /// Stores, as a string, how many insureds are neither Additional nor owners; a null IsOwner
        /// counts as not an owner. Example: a primary insured, an Additional insured and an insured
        /// with IsOwner true give Value "1". With no insureds the row is still written with "0".
        /// </summary>
        private async Task InitializeInsuredCounter(IFendeVanDbContext dbContext, Policy policy)
        {
            var policyCounter = new PolicyMetadata
            {
                Type     = MetadataType.Internal,
                Group    = "PolicyCounters",
                Key      = "PolicyInsuredsCounter",
                Value    = policy.Insureds.Count(
                           i => i.InsuredType != InsuredType.Additional &&
                                !i.IsOwner.GetValueOrDefault()).ToString(),
                PolicyId = policy.PolicyId
            };
            
            dbContext.PolicyMetadata.Add(policyCounter);
            await dbContext.SaveChangesAsync(false);
        }
        
        /// <summary>
        /// Counts only Base-product coverages that are not CovOption. Example: a Base coverage, a
        /// Base CovOption and a coverage with another product code give Value "1".
        /// </summary>
        private async Task InitializeCoveragesCounter(IFendeVanDbContext dbContext, Policy policy)
        {
            // An empty coverage list writes no row at all, while a non-empty list with no matching
            // coverage still writes "0".
            if (policy.Coverages.Count == 0)
            {
                return;
            }

            var policyCounter = new PolicyMetadata
            {
                Type     = MetadataType.Internal,
                Group    = "PolicyCounters",
                Key      = "PolicyCoveragesCounter",
                Value    = policy.Coverages.Count(
                           i => i.CoverageType != CoverageType.CovOption &&
                                i.ProductCode == CoverageProductCode.Base).ToString(),
                PolicyId = policy.PolicyId
            };
            
            dbContext.PolicyMetadata.Add(policyCounter);
            await dbContext.SaveChangesAsync(false);
        }

        /// <summary>
        /// Parameter order here is state then product, but GetPolicyProduct takes product then
        /// state, so keep the arguments matched when editing either call.
        /// </summary>
        private PolicyProductConfiguration GetPolicyProductConfiguration(string issueStateCode, string policyProductCode)
        {
            return _fendeVanKernel.Get<IPolicyProductHelper>()                             // Get helper for finding PolicyProducts
                .GetPolicyProduct(policyProductCode, issueStateCode)  // Get the policy product of the product code and issue state
                .GetPolicyProductConfiguration();                    // Get the configuration of the policy product
        }

        /// <summary>
        /// Builds the entity in memory only; nothing is added or saved here. Code and issue state
        /// come from the request, group and type from the product configuration,
        /// QuickCompareEnabled starts off and Reports starts empty.
        /// </summary>
        private async Task<Policy> CreatePolicy(Portfolio portfolioEntity, PolicyProductConfiguration policyProductConfiguration,
            CreatePolicyInformation createPolicyInformation)
        {
            var entity = new Policy
            {
                Name                      = await _policyNameHelper.GetDefaultName(portfolioEntity.PortfolioId),
                PortfolioId               = portfolioEntity.PortfolioId,
                Portfolio                 = portfolioEntity,
                PolicyProductCode         = createPolicyInformation.PolicyProductCode,
                PolicyProductGroupCode    = policyProductConfiguration.PolicyProductGroupCode,
                PolicyProductType         = policyProductConfiguration.PolicyProductType,
                IssueStateCode            = createPolicyInformation.IssueStateCode,
                QuickCompareEnabled       = false,
                Reports                   = new List<Report>()
            };

            return entity;
        }

        private async Task<Portfolio> GetOrCreatePortfolio(CreatePolicyInformation createPolicyInformation,
            IFendeVanDbContext         dbContext)
        {
            if (createPolicyInformation.PortfolioId == null ||
                createPolicyInformation.PortfolioId == 0)
            {
                // A null or zero PortfolioId both lead here. The new portfolio's issue state comes
                // from ClientInformation, not from the request's own IssueStateCode, and is null
                // when ClientInformation is null.
                var newPortfolio = new CreatePortfolioInformation
                {
                    ProductCode      = createPolicyInformation.PolicyProductCode,
                    CreationMode     = PortfolioConstants.CaseCreationMode.Normal,
                    AgentId          = createPolicyInformation.AgentId,
                    IssueStateCode   = createPolicyInformation.ClientInformation?.IssueStateCode
                };

                return await _createPortfolioHelper.Create(newPortfolio, dbContext);
            }

            // FirstAsync throws InvalidOperationException when no portfolio has the given id, so a
            // stale id fails the whole creation before anything is added.
            return await dbContext.Portfolios.FirstAsync(p => p.PortfolioId == createPolicyInformation.PortfolioId.Value);
        }
    }
}

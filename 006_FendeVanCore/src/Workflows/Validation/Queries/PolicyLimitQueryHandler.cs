/*
 * Answers a policy-limit query by loading the policy by id, resolving its product and the
 * limitator for that product, then counting the policy's insureds, coverages and two kinds of
 * transactions. Those counts are compared with the limitator's minimum and maximum values to set
 * the response flags. Handle and HandleAsync share the same lookup and not-found path, then call
 * matching synchronous and asynchronous inner methods that run identical queries on the context
 * they were given.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Engines.Limitation;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using ShortBus;


namespace FendeVan.Core.Workflows.Validation.Queries
{
    [Bind(null)]
    public class PolicyLimitQueryHandler : IAsyncRequestHandler<PolicyLimitQuery, PolicyLimitQueryResponse>, IRequestHandler<PolicyLimitQuery, PolicyLimitQueryResponse>
    {
        /// <summary>
        /// Gives one database context per Handle or HandleAsync call; that context is passed on so
        /// the lookup and every count run on it.
        /// </summary>
        readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Maps the resolved policy product to the limitator whose min and max values drive the
        /// flags.
        /// </summary>
        readonly ILimitatorFactory _limitatorFactory;
        readonly IMediator _mediator;

        readonly ICurrentInformationService _currentInformationService;

        public PolicyLimitQueryHandler(IFendeVanDbContextFactory dbContextFactory, ILimitatorFactory limitatorFactory, IMediator mediator, ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _limitatorFactory = limitatorFactory;
            _mediator = mediator;
            _currentInformationService = currentInformationService;
        }

        [Logging]
        public virtual async Task<PolicyLimitQueryResponse> HandleAsync(PolicyLimitQuery query)
        {
            var dbContext = _dbContextFactory.Get();
            var queryResponse = new PolicyLimitQueryResponse();

            // Loads the policy by id with coverages and portfolio included; FirstOrDefaultAsync
            // yields null when no row matches.
            var policyEntity = await dbContext.Policies.Where(p => p.PolicyId == query.PolicyId).Include(p => p.Coverages).Include(p => p.Portfolio).FirstOrDefaultAsync();
            if (policyEntity == null)
            {
                // With no policy, the response holds only this error, while counts, flags,
                // portfolio id, product code and Limitator keep their defaults of zero, false or
                // null.
                queryResponse.Messages.Add(new Message("ErrorPolicyLimitQueryAsync", MessageSeverity.Error, "PolicyEntityNotFound"));
                return queryResponse;
            }

            return await InnerPolicyLimitQueryHandlerAsync(policyEntity, queryResponse, dbContext);
        }

        [Logging]
        public virtual PolicyLimitQueryResponse Handle(PolicyLimitQuery query)
        {
            var dbContext = _dbContextFactory.Get();
            var queryResponse = new PolicyLimitQueryResponse();

            // Same lookup and not-found message as HandleAsync, but blocking.
            var policyEntity = dbContext.Policies.Where(p => p.PolicyId == query.PolicyId).Include(p => p.Coverages).Include(p => p.Portfolio).FirstOrDefault();
            if (policyEntity == null)
            {
                queryResponse.Messages.Add(new Message("ErrorPolicyLimitQueryAsync", MessageSeverity.Error, "PolicyEntityNotFound"));
                return queryResponse;
            }

            return InnerPolicyLimitQueryHandler(policyEntity, queryResponse, dbContext);
        }

        /// <summary>
        /// Fills the response for a found policy. It resolves the product and limitator, copies the
        /// portfolio id and product code, then runs four counts in sequence. Each count is awaited
        /// before the next starts, so the shared Entity Framework context runs one operation at a
        /// time.
        /// </summary>
        async Task<PolicyLimitQueryResponse> InnerPolicyLimitQueryHandlerAsync(Core.Models.Policy policyEntity, PolicyLimitQueryResponse queryResponse, IFendeVanDbContext dbContext)
        {
            // The product may come from current information rather than from the policy's own
            // codes.
            var policyProduct = GetPolicyProduct(policyEntity);

            var policyLimitator = _limitatorFactory.GetLimitator(policyProduct);

            queryResponse.PortfolioId = policyEntity.PortfolioId;
            queryResponse.PolicyProductCode = policyEntity.PolicyProductCode;
            queryResponse.Limitator = policyLimitator;

            // Counts ElectIncome transactions across every coverage of the policy, whatever its
            // coverage type, by flattening each coverage's Transactions.
            queryResponse.NumberOfElectIncomeTransactions = await dbContext.Coverages
                                                                    .Where(c => c.PolicyId == policyEntity.PolicyId)
                                                                    .SelectMany(c => c.Transactions)
                                                                    .Where(c => c.TransactionType == TransactionType.ElectIncome)
                                                                    .CountAsync();

            queryResponse.NumberOfRecurringWithdrawalTransactions = await dbContext.Coverages
                                                                    .Where(c => c.PolicyId == policyEntity.PolicyId)
                                                                    .SelectMany(c => c.Transactions)
                                                                    .Where(c => c.TransactionType == TransactionType.RecurringWithdrawal)
                                                                    .CountAsync();

            // Counts only CoverageType.Coverage rows on this policy, leaving out the
            // WaiverSpecifiedPremium and TermAdditionalInsured product codes.
            queryResponse.NumberOfCoverages = await dbContext.Coverages.CountAsync(c => c.CoverageType == CoverageType.Coverage && c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium
                                                                            && c.ProductCode != CoverageProductCode.TermAdditionalInsured && c.PolicyId == policyEntity.PolicyId);

            // Counts non-owner insureds: an IsOwner of null or false is counted, an IsOwner of
            // true is not.
            var numberOfInsureds = await dbContext.Insureds.CountAsync(i => i.PolicyId == policyEntity.PolicyId && (!i.IsOwner.HasValue || !i.IsOwner.Value));

            // Comparisons are inclusive. With MaxNbOfInsureds 3, a count of 3 already sets
            // InsuredMaxReached. With MinNbOfInsureds 1, a count of 1 sets InsuredMinReached. When
            // min equals max, a count at that value sets both flags.
            queryResponse.InsuredMaxReached = numberOfInsureds >= policyLimitator.MaxNbOfInsureds;
            queryResponse.CoverageMaxReached = queryResponse.NumberOfCoverages >= policyLimitator.MaxNbOfCoverages;
            queryResponse.InsuredMinReached = numberOfInsureds <= policyLimitator.MinNbOfInsureds;
            queryResponse.CoverageMinReached = queryResponse.NumberOfCoverages <= policyLimitator.MinNbOfCoverages;
            return queryResponse;
        }

        /// <summary>
        /// Blocking copy of the async inner method; changes to counting rules or flag comparisons
        /// must be made in both so Handle and HandleAsync agree.
        /// </summary>
        PolicyLimitQueryResponse InnerPolicyLimitQueryHandler(Core.Models.Policy policyEntity, PolicyLimitQueryResponse queryResponse, IFendeVanDbContext dbContext)
        {
            var policyProduct = GetPolicyProduct(policyEntity);

            var policyLimitator = _limitatorFactory.GetLimitator(policyProduct);

            queryResponse.PortfolioId = policyEntity.PortfolioId;
            queryResponse.PolicyProductCode = policyEntity.PolicyProductCode;
            queryResponse.Limitator = policyLimitator;

            queryResponse.NumberOfElectIncomeTransactions = dbContext.Coverages
                                                                    .Where(c => c.PolicyId == policyEntity.PolicyId)
                                                                    .SelectMany(c => c.Transactions)
                                                                    .Where(c => c.TransactionType == TransactionType.ElectIncome)
                                                                    .Count();

            queryResponse.NumberOfRecurringWithdrawalTransactions = dbContext.Coverages
                                                                    .Where(c => c.PolicyId == policyEntity.PolicyId)
                                                                    .SelectMany(c => c.Transactions)
                                                                    .Where(c => c.TransactionType == TransactionType.RecurringWithdrawal)
                                                                    .Count();

            queryResponse.NumberOfCoverages = dbContext.Coverages.Count(c => c.CoverageType == CoverageType.Coverage && c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium
                                                                            && c.ProductCode != CoverageProductCode.TermAdditionalInsured && c.PolicyId == policyEntity.PolicyId);

            var numberOfInsureds = dbContext.Insureds.Count(i => i.PolicyId == policyEntity.PolicyId && (!i.IsOwner.HasValue || !i.IsOwner.Value));

            queryResponse.InsuredMaxReached = numberOfInsureds >= policyLimitator.MaxNbOfInsureds;
            queryResponse.CoverageMaxReached = queryResponse.NumberOfCoverages >= policyLimitator.MaxNbOfCoverages;
            queryResponse.InsuredMinReached = numberOfInsureds <= policyLimitator.MinNbOfInsureds;
            queryResponse.CoverageMinReached = queryResponse.NumberOfCoverages <= policyLimitator.MinNbOfCoverages;
            return queryResponse;
        }

        /// <summary>
        /// When the current-information service reports current information, its product is
        /// returned and the policy is not read. Otherwise a PolicyProductQuery keyed by the
        /// policy's issue state code and product code is sent through the mediator, and its Data is
        /// returned.
        /// </summary>
        PolicyProduct GetPolicyProduct(Core.Models.Policy policyEntity)
        {
            if (_currentInformationService.HasCurrentInformation())
            {
                return _currentInformationService.GetPolicyProduct();
            }
            else
            {
                var result = _mediator.Request(new PolicyProductQuery
                {
                    JurisdictionCode = policyEntity.IssueStateCode,
                    PolicyProductCode = policyEntity.PolicyProductCode
                });

                return result.Data;
            }
        }
    }
}

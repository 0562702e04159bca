#region

using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;

#endregion

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    ///     Provides the query to return Case Summary ID data
    /// </summary>
    [Bind]
    public class CaseSummaryOptionalBenefitsQueryHandler : IAsyncRequestHandler<CaseSummaryOptionalBenefitsQuery,
        CaseSummaryOptionalBenefitsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ICaseSummaryQueryHelper _caseSummaryQueryHelper;
        private readonly ICovOptionProductManager _covOptionProductManager;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CaseSummaryOptionalBenefitsQueryHandler" /> class.
        /// </summary>
        /// <param name="dbContextFactory">The dbContextFactory<see cref="IFendeVanDbContextFactory" />.</param>
        /// <param name="mediator">The mediator<see cref="IMediator" />.</param>
        /// <param name="caseSummaryQueryHelper">The caseSummaryQueryHelper<see cref="ICaseSummaryQueryHelper" />.</param>
        /// <param name="covOptionProductManager">The covOptionProductManager<see cref="ICovOptionProductManager" />.</param>
        public CaseSummaryOptionalBenefitsQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, ICaseSummaryQueryHelper caseSummaryQueryHelper,
            ICovOptionProductManager covOptionProductManager)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _caseSummaryQueryHelper = caseSummaryQueryHelper;
            _covOptionProductManager = covOptionProductManager;
        }

        #region public implementation
        /// <summary>
        /// Executes the query to obtain the policy's Optional Benefits.
        /// </summary>
        /// <param name="query">Input parameters</param>
        /// <returns>Case Summary Optional Benefit data</returns>
        [Logging]
        public virtual async Task<CaseSummaryOptionalBenefitsQueryResponse> HandleAsync(
            CaseSummaryOptionalBenefitsQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);

            var queryResponse = new CaseSummaryOptionalBenefitsQueryResponse();
            // The filter matches by PolicyId only when it has a value, otherwise by PortfolioId.
            // When matching by PortfolioId, FirstOrDefault picks one policy of the portfolio
            // with no OrderBy, so the row returned is not fixed. With both null,
            // PortfolioId == null matches policies with no portfolio.
            var policyEntity = await dbContext.Policies                
                .Include(p => p.Portfolio)
                .Include(p => p.Insureds)
                .Include(op => op.Coverages.Select(co => co.InsuredCoverages))
                .Include(op => op.Coverages.Select(co => co.Transactions))
                .Where(p => (query.PolicyId.HasValue && p.PolicyId == query.PolicyId) ||
                            (!query.PolicyId.HasValue && p.PortfolioId == query.PortfolioId))
                .FirstOrDefaultAsync();

            // A missing policy is reported as a critical message rather than an exception.
            // OptionalBenefits is left unassigned, so callers must check Messages first.
            if (policyEntity == null)
            {
                queryResponse.Messages.Add(new Message("ErrorOnCaseSummaryOptionalBenefitsQueryAsync",
                    MessageSeverity.Critical, "PolicyEntityNotFound"));
                return queryResponse;
            }

            // Check if Illustration results table contains data
            var illustrationResponseExists = await _mediator
                .RequestAsync(new IllustrationResponseExistsQuery
                {
                    PolicyId = policyEntity.PolicyId
                });
            // This flag tells the cost helper whether stored illustration results can be read. It
            // is fetched once per request, not per benefit.
            var calcResultsAreAvailable = illustrationResponseExists.Data.IllustrationResponseExists;

            // Get the list of the Cov Option Products to make the filter
            var allCovOptionProducts = _covOptionProductManager
                .AllAvailableCovOptionProducts(CoverageProductCode.Base);

            // Get the non-base coverages created
            var optionalBenefits = policyEntity.Coverages
                .Where(c => (c.CoverageType == CoverageType.CovOption &&
                             allCovOptionProducts.Any(ac => ac.ProductCode == c.ProductCode)) ||
                             (c.CoverageType == CoverageType.Coverage &&
                              c.ProductCode == CoverageProductCode.WaiverSpecifiedPremium))
                .ToList();

            // Create the Optional Benefit Coverage Info list
            var summaryOptionalBenefits = new List<CaseSummaryCoverageInformation>();

            // Loop through the list of Optional Benefit Coverages
            foreach (var optionalBenefit in optionalBenefits.Where(o =>
                o.InsuredCoverages.Any() || o.ProductCode == CoverageProductCode.PartnerProtection))
            {
                // Create the Cov Option Products Insureds list
                foreach (var insuredCoverage in optionalBenefit.InsuredCoverages)
                {
                    // The Include above loads InsuredCoverages but not their Insured. Missing
                    // references are loaded one at a time before GetInsuredInformation reads them,
                    // which costs a query per unloaded insured.
                    if (insuredCoverage.Insured == null)
                    {
                        dbContext.Entry(insuredCoverage).Reference(r => r.Insured).Load();
                    }
                }
                var summaryCoverageInsured = optionalBenefit.InsuredCoverages.Select(
                    insuredCoverage => _caseSummaryQueryHelper.GetInsuredInformation(insuredCoverage.Insured)).ToList();

                // This queries the database again instead of using the included Transactions, and
                // takes the first CovOption transaction with no ordering. SolvedAmount is null
                // when there is none.
                var transactionEntity = dbContext.Transactions.FirstOrDefault(
                    c => c.CoverageId == optionalBenefit.CoverageId && c.TransactionType == TransactionType.CovOption);

                // The variable name aside, this holds any optional benefit, not only critical
                // illness.
                var criticalIllness = new CaseSummaryCoverageInformation
                {
                    ProductCode = optionalBenefit.ProductCode,
                    CoverageId = optionalBenefit.CoverageId,
                    SolvedAmount = transactionEntity?.Amount,
                    Cost = await _caseSummaryQueryHelper.GetOptionalBenefitCost(calcResultsAreAvailable, policyEntity.PolicyId, optionalBenefit),
                    Clients = summaryCoverageInsured
                };

                // Add the new Optional Benefit to the coverage list of response
                summaryOptionalBenefits.Add(criticalIllness);
            }
            // The list is empty, never null, when the policy has no qualifying benefits.
            queryResponse.OptionalBenefits = summaryOptionalBenefits;

            return queryResponse;
        }
        #endregion
    }
}

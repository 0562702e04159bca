/*
 * Builds the plan summary for a case: HandleAsync loads one policy with its coverages, insureds
 * and portfolio, then asks the mediator whether illustration results exist for it. That flag and
 * the base coverages go to the case summary helper to build the coverage entries. The policy's
 * annuities go through GetAnnuityInformationList, which first loads any missing Insured reference
 * on each insured annuity and then calls GetInsuredInformationList to build the client entries. A
 * missing policy ends the query early with a critical message and no coverage or annuity data.
 */
#region

using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Annuities.Extensions;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;
using Constants = FendeVan.Core.Models.Constants;

#endregion

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    ///     Provides the query to return Case Summary ID data
    /// </summary>
    [Bind]
    public class CaseSummaryPlanSummaryQueryHandler : IAsyncRequestHandler<CaseSummaryPlanSummaryQuery,
        CaseSummaryPlanSummaryQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        /// <summary>
        /// The date tool and the current information service are used only in
        /// GetInsuredInformationList, to work out each annuity insured's age and retained status.
        /// </summary>
        private readonly IDateTool _dateTool;
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Builds the base coverage entries, using the illustration flag to decide how the coverage
        /// figures are produced.
        /// </summary>
        private readonly ICaseSummaryQueryHelper _caseSummaryQueryHelper;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CaseSummaryPlanSummaryQueryHandler" /> class.
        /// </summary>
        /// <param name="dbContextFactory">The dbContextFactory<see cref="IFendeVanDbContextFactory" />.</param>
        /// <param name="mediator">The mediator<see cref="IMediator" />.</param>
        /// <param name="dateTool">The dateTool<see cref="IDateTool" />.</param>
        /// <param name="currentInformationService">The currentInformationService<see cref="ICurrentInformationService" />.</param>
        /// <param name="caseSummaryQueryHelper">The caseSummaryQueryHelper<see cref="ICaseSummaryQueryHelper" />.</param>
        public CaseSummaryPlanSummaryQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, IDateTool dateTool, ICurrentInformationService currentInformationService,
            ICaseSummaryQueryHelper caseSummaryQueryHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _dateTool = dateTool;
            _currentInformationService = currentInformationService;
            _caseSummaryQueryHelper = caseSummaryQueryHelper;
        }

        #region public implementation
        /// <summary>
        /// Executes the query to obtain the policy's Plan Details.
        /// </summary>
        /// <param name="query">Input parameters</param>
        /// <returns>Case Summary Plan Details data</returns>
        [Logging]
        public async Task<CaseSummaryPlanSummaryQueryResponse> HandleAsync(CaseSummaryPlanSummaryQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);

            // Created before the lookup so the not-found path can return it carrying only the
            // error message.
            var queryResponse = new CaseSummaryPlanSummaryQueryResponse();
            // The filter matches by PolicyId only when it has a value, otherwise by PortfolioId.
            // When matching by PortfolioId, with no OrderBy the chosen policy is not fixed.
            var policyEntity = await dbContext.Policies
                .Include(op => op.Coverages.Select(co => co.InsuredCoverages))
                .Include(op => op.Coverages.Select(co => co.Transactions))
                .Include(op => op.Insureds)
                .Include(p => p.Portfolio)
                .Where(p => (query.PolicyId.HasValue && p.PolicyId == query.PolicyId) ||
                            (!query.PolicyId.HasValue && p.PortfolioId == query.PortfolioId))
                .FirstOrDefaultAsync();

            // No policy matched the PolicyId, or the PortfolioId when PolicyId is null; Coverages
            // and Annuities stay unset on this response.
            if (policyEntity == null)
            {
                queryResponse.Messages.Add(new Message("ErrorOnCaseSummaryPlanSummaryQueryAsync",
                    MessageSeverity.Critical, "PolicyEntityNotFound"));
                return queryResponse;
            }

            // Check if Illustration results table contains data
            var illustrationResponseExists = await _mediator
                .RequestAsync(new IllustrationResponseExistsQuery
                {
                    PolicyId = policyEntity.PolicyId
                });
            // True when illustration results are stored for this policy; it is passed to the
            // helper along with the coverages.
            var calcResultsAreAvailable = illustrationResponseExists.Data.IllustrationResponseExists;

            // Get the Base Coverage
            var coverages = policyEntity.Coverages.Where(c =>
                c.CoverageType == CoverageType.Coverage && c.ProductCode == Constants.CoverageProductCode.Base);

            //Get the Annuities list
            var annuities = policyEntity.Annuities;

            // The coverages sequence is a deferred filter over the loaded collection, so it is
            // evaluated inside the helper and only yields Coverage-type entries with the Base
            // product code.
            queryResponse.Coverages =
                await _caseSummaryQueryHelper.GetCoverageInformationList(coverages, calcResultsAreAvailable,
                    policyEntity);

            // Annuities are summarised here rather than in the helper because their client entries
            // come from InsuredAnnuities, not InsuredCoverages.
            queryResponse.Annuities =
                await GetAnnuityInformationList(annuities, policyEntity);

            return queryResponse;
        }
        #endregion

        #region private implementation

        /// <summary>
        /// Gets annuity information from contextual policy object.
        /// </summary>
        /// <param name="annuities">annuities of the contextual policy</param>
        /// <param name="policy">contextual policy object</param>
        /// <returns>list of Annuity Information</returns>
        private async Task<List<CaseSummaryAnnuityInformation>> GetAnnuityInformationList(IEnumerable<Annuity> annuities, Policy policy)
        {
            // The context is needed only to load Insured references that were not fetched with the
            // policy.
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);

            var summaryAnnuities = new List<CaseSummaryAnnuityInformation>();

            // One summary entry is produced per annuity, in the order of the policy's collection;
            // an empty collection gives an empty list.
            foreach (var annuity in annuities)
            {
                foreach (var insuredAnnuity in annuity.InsuredAnnuities)
                {
                    // The load must run before GetInsuredInformationList, which reads
                    // Insured.InsuredId and other members without a null check and would throw on
                    // an unloaded reference.
                    if (insuredAnnuity.Insured == null)
                    {
                        // A synchronous explicit load, so each missing insured costs one separate
                        // database round trip.
                        dbContext.Entry(insuredAnnuity).Reference(r => r.Insured).Load();
                    }
                }

                var insureds = await GetInsuredInformationList(policy, annuity);

                // The index is zero-based and the summary shows it one-based: an annuity at
                // position 2 gets Index 3. A null index falls back to 0, so it is shown as 1, the
                // same as the first annuity.
                var index = annuity.IndexOfAnnuity() ?? 0;

                var summaryAnnuity = new CaseSummaryAnnuityInformation
                {
                    AnnuityId = annuity.AnnuityId,
                    Index = index + 1,
                    AnnuityLivesType = annuity.AnnuityLivesType,
                    PlanType = annuity.PlanType,
                    Clients = insureds
                };
                // Each annuity's Clients list holds one entry per insured annuity, so an annuity
                // with no insureds is still listed with an empty Clients list.
                summaryAnnuities.Add(summaryAnnuity);
            }

            return summaryAnnuities;
        }

        /// <summary>
        /// Get an annuities Insured information.
        /// </summary>
        /// <param name="policyEntity">contextual policy object</param>
        /// <param name="annuity">annuity whose insureds are read</param>
        /// <returns>list of Insured Information</returns>
        private async Task<List<InsuredInformation>> GetInsuredInformationList(Policy policyEntity, Annuity annuity)
        {
            var insureds = new List<InsuredInformation>();
            // Read once per annuity and shared by every insured below, so the RetainedAge and
            // IsRetained results for all of them use the same calculation method.
            var calculationMethod = _currentInformationService.GetAgeCalculationMethod();

            // The loop variable is named insuredCoverage, but each item is an insured annuity link
            // whose Insured was loaded by the caller.
            foreach (var insuredCoverage in annuity.InsuredAnnuities)
            {
                // The UnderwritingRiskClass and UnderwritingClassProductIdentifier values come
                // from the same expression: with no UwClass both are an empty string, and
                // otherwise both come from combining TobaccoUse with the UwClass value. The
                // product info also carries the policy's product code.
                insureds.Add(new InsuredInformation
                {
                    InsuredId = insuredCoverage.Insured.InsuredId,
                    FirstName = insuredCoverage.Insured.Participant.FirstName,
                    LastName = insuredCoverage.Insured.Participant.LastName,
                    Gender = insuredCoverage.Insured.Participant.Gender,
                    Smoker = insuredCoverage.Insured.TobaccoUse,
                    Age = insuredCoverage.Insured.RetainedAge(calculationMethod),
                    Retained = insuredCoverage.Insured.IsRetained(_dateTool, calculationMethod),
                    BasedOnSpouseAge = insuredCoverage.Insured.BasedOnSpouseAge,
                    UnderwritingRiskClass = insuredCoverage.Insured.UwClass == null ?
                        string.Empty : insuredCoverage.Insured.TobaccoUse.UnderwritingClassProductIdentifier(insuredCoverage.Insured.UwClass.Value),
                    UnderwritingClassProductInfo = new UnderwritingClassProductInfo
                    {
                        UnderwritingClassProductIdentifier = insuredCoverage.Insured.UwClass == null ?
                        string.Empty : insuredCoverage.Insured.TobaccoUse.UnderwritingClassProductIdentifier(insuredCoverage.Insured.UwClass.Value),
                        PolicyProductCode = policyEntity.PolicyProductCode
                    },
                    BirthDate = insuredCoverage.Insured.Participant.DateOfBirth,
                    OwnerWaiverPremiumExceeded = false // no owner for an annuity
                });
            }
            // The list has one entry per insured annuity in the same order, so duplicate links to
            // one insured would produce duplicate client entries.
            return insureds;
        }

        #endregion
    }
}

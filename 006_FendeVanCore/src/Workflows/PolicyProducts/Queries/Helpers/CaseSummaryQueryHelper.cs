/*
 * Builds the case-summary view data for a policy: per-coverage and per-insured summaries, optional
 * benefit costs, loan and withdrawal totals, and a check for one product code.
 * GetCoverageInformationList drives the main path by calling GetInsuredInformationList once per
 * coverage, awaiting each coverage in turn. Several collaborators are resolved from the kernel at
 * call time instead of through the constructor. Values that depend on calculation results are
 * replaced by zero or false when the caller says those results are unavailable. Database reads go
 * through the default-schema context from the factory.
 */
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Queries.Helpers;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;

namespace FendeVan.Core.Workflows.PolicyProducts.Queries.Helpers
{
    [Bind]
    public class CaseSummaryQueryHelper : ICaseSummaryQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        /// <summary>
        /// Used to resolve helpers such as ICoverageTransactionAmountHelper and
        /// IOptionalBenefitCostHelper when a method runs, not when this helper is built.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IDateTool _dateTool;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDefaultValuesFactory _defaultValuesFactory;
        private readonly IBaseDataProvider _baseDataProvider;
        private readonly IGetOptionalBenefitCalcKeyHelper _getOptionalBenefitCalcKeyHelper;
        private readonly ICoveragesQueryHandlerHelper _coveragesQueryHandlerHelper;

        public CaseSummaryQueryHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IFendeVanKernel fendeVanKernel,
            IDateTool dateTool,
            ICurrentInformationService currentInformationService,
            IDefaultValuesFactory defaultValuesFactory,
            IBaseDataProvider baseDataProvider,
            IGetOptionalBenefitCalcKeyHelper getOptionalBenefitCalcKeyHelper,
            ICoveragesQueryHandlerHelper coveragesQueryHandlerHelper
            )
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _dateTool = dateTool;
            _currentInformationService = currentInformationService;
            _defaultValuesFactory = defaultValuesFactory;
            _baseDataProvider = baseDataProvider;
            _getOptionalBenefitCalcKeyHelper = getOptionalBenefitCalcKeyHelper;
            _coveragesQueryHandlerHelper = coveragesQueryHandlerHelper;
        }

        /// <summary>
        /// Gets the coverage key corresponding to the Calc service key request for optional benefits
        /// </summary>
        /// <param name="optionalBenefit">The optional benefit.</param>
        public string GetOptionalBenefitCalcKey(Coverage optionalBenefit)
        {
            // Only the coverage's ProductCode is passed on, so two coverages with the same product
            // code get the same calc key.
            return _getOptionalBenefitCalcKeyHelper.GetOptionalBenefitCalcKey(optionalBenefit.ProductCode);
        }

        /// <summary>
        /// Gets the OptionBenefit cost from calc based on the premium rate.
        /// </summary>
        /// <param name="policyId">The policy id.</param>
        /// <param name="optionalBenefit">The optional benefit.</param>
        /// <returns></returns>
        public async Task<decimal?> GetOptionBenefitCostFromCalc(int policyId, Coverage optionalBenefit)
        {
            // A fresh IOptionalBenefitCostHelper is resolved from the kernel on every call. Its
            // nullable result is returned unchanged, and GetOptionalBenefitCost turns null into
            // zero.
            var cost = await _fendeVanKernel.Get<IOptionalBenefitCostHelper>().GetOptionalBenefitCost(policyId, optionalBenefit);

            return cost;
        }

        /// <summary>
        /// Gets the sum of loan transaction amounts.
        /// </summary>
        /// <param name="policyId">The policy id.</param>
        /// <returns>The total loan amount</returns>
        public async Task<int?> GetTotalLoanAmount(int policyId)
        {
            // The policy and type filter runs in the database, and the matching rows are then
            // loaded into memory. The sum is computed over that list, so a policy with no loan
            // rows yields 0 rather than null.
            var loanTransactions = await _dbContextFactory.Get(SchemaName.Default).Transactions
                .Where(ct => ct.PolicyId == policyId &&
                                ct.TransactionType == TransactionType.Loan).ToListAsync();

            return (int?)loanTransactions.Sum(w => w.Amount);
        }

        /// <summary>
        /// Gets the sum of withdrawal transaction amounts.
        /// </summary>
        /// <param name="policyId">The policy id.</param>
        /// <returns>The total withdrawal amount</returns>
        public async Task<int?> GetTotalWithdrawalAmount(int policyId)
        {
            // Same shape as GetTotalLoanAmount but filtered on Withdrawal rows. An empty match set
            // also sums to 0 here.
            var withdrawalTransactions = await _dbContextFactory.Get(SchemaName.Default).Transactions
                .Where(ct => ct.PolicyId == policyId &&
                                ct.TransactionType == TransactionType.Withdrawal).ToListAsync();

            return (int?)withdrawalTransactions.Sum(ct => ct.Amount);
        }

        /// <summary>
        /// Determines whether [has single premium coverage] [the specified policy identifier].
        /// </summary>
        /// <param name="policyId">The policy identifier.</param>
        /// <returns>
        ///   <c>true</c> if [has single premium coverage] [the specified policy identifier]; otherwise, <c>false</c>.
        /// </returns>
        public async Task<bool> HasSinglePremiumCoverage(int policyId)
        {
            // The product code is matched by the coverages helper against the policy's coverages.
            // The result is true only if a coverage with this code is found.
            const string singlePremiumBenefitProductCode = "T40";
            return await _coveragesQueryHandlerHelper.ContainsCoverageBasedOnProductCode(policyId, singlePremiumBenefitProductCode);
        }

        /// <summary>
        /// Gets the option benefit cost
        /// </summary>
        /// <param name="calcResultsAreAvailable"></param>
        /// <param name="policyId"></param>
        /// <param name="optionalBenefit"></param>
        /// <returns></returns>
        public async Task<decimal> GetOptionalBenefitCost(bool calcResultsAreAvailable, int policyId, Coverage optionalBenefit)
        {
            // Short-circuits before any calc lookup, so no kernel resolution or calc call happens
            // when results are unavailable.
            if (!calcResultsAreAvailable)
            {
                return default(decimal);
            }

            var optionBenefitCost = await GetOptionBenefitCostFromCalc(policyId, optionalBenefit);

            // A missing calc cost becomes 0, so callers see the same value for "no cost returned"
            // and "cost of zero".
            return optionBenefitCost ?? 0;
        }

        /// <summary>
        /// Gets Coverage
        /// </summary>
        /// <param name="coverages"></param>
        /// <param name="calcResultsAreAvailable"></param>
        /// <param name="policy"></param>
        /// <returns></returns>
        public async Task<List<CaseSummaryCoverageInformation>> GetCoverageInformationList(IEnumerable<Coverage> coverages, bool calcResultsAreAvailable, Policy policy)
        {
            var summaryCoverages = new List<CaseSummaryCoverageInformation>();
            // Resolved once per call and reused for every coverage in the loop.
            var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();

            foreach (var coverage in coverages)
            {
                // The insured list is awaited before the summary object is built, and coverages
                // are processed one at a time in input order.
                var summaryCoverageInsured =
                    await GetInsuredInformationList(calcResultsAreAvailable, policy, coverage);

                // Converts the coverage's position into a one-based display index. For example,
                // IndexOfCoverage 0 gives Index 1, and a null index is treated as 0, so it also
                // gives Index 1.
                var coverageIndex = coverage.IndexOfCoverage() ?? 0;

                // SolvedAmount is awaited inside the initializer, which means one RetrieveSolved
                // lookup per coverage, keyed by CoverageId.
                summaryCoverages.Add(new CaseSummaryCoverageInformation
                {
                    Coverage = new CoverageProductInfo
                    {
                        CoverageProductIdentifier = coverage.CoverageProductIdentifier(),
                        PolicyProductCode = policy.PolicyProductCode
                    },
                    CoverageId = coverage.CoverageId,
                    ShortName = coverage.ShortName,
                    Index = coverageIndex + 1,
                    CoverageLivesType = coverage.CoverageLivesType,
                    SolvedAmount = await coverageTransactionAmountHelper.RetrieveSolved(coverage.CoverageId),
                    Clients = summaryCoverageInsured,
                    RenewalProtectionBenefit = coverage.RenewalProtectionBenefit,
                    EarlyCoverageTermination = coverage.EarlyCoverageTermination,
                    CoverageDuration = coverage.CoverageDuration,
                    PremiumOptionDuration = coverage.PremiumOptionDuration,
                    PremiumOptionToAge = coverage.PremiumOptionToAge
                });
            }

            return summaryCoverages;
        }

        /// <summary>
        /// Gets Insured
        /// </summary>
        /// <param name="calcResultsAreAvailable"></param>
        /// <param name="policyEntity"></param>
        /// <param name="coverage"></param>
        /// <returns></returns>
        public async Task<List<InsuredInformation>> GetInsuredInformationList(bool calcResultsAreAvailable, Policy policyEntity, Coverage coverage)
        {
            var summaryCoverageInsured = new List<InsuredInformation>();
            // Read once and shared by RetainedAge and IsRetained for every insured, so age and
            // retention within one list use the same calculation method.
            var ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

            foreach (var insuredCoverage in coverage.InsuredCoverages)
            {
                // TryGet can give null when no binding exists. In that case the owner-waiver flag
                // comes from IDataProvider instead of ICalcFlagDataProviderHelper. The lookup is
                // keyed only by policy id, so every insured on the coverage receives the same flag
                // value.
                var calcFlagDataProvider = _fendeVanKernel.TryGet<ICalcFlagDataProviderHelper>();

                var waiverPremiumExceeded = calcFlagDataProvider != null
                    ? await calcFlagDataProvider.GetCalcFlag(policyEntity.PolicyId, "Flag_OwnerWaiverPremiumExceeded")
                    : await _fendeVanKernel.TryGet<IDataProvider>().GetCalcFlag(policyEntity.PolicyId, "Flag_OwnerWaiverPremiumExceeded");

                // OwnerWaiverPremiumExceeded is forced to false when calc results are unavailable,
                // even if the flag is set. When UwClass is null, both underwriting identifiers
                // below become empty strings; otherwise both come from the same TobaccoUse and
                // UwClass combination.
                summaryCoverageInsured.Add(new InsuredInformation
                {
                    InsuredId = insuredCoverage.Insured.InsuredId,
                    FirstName = insuredCoverage.Insured.Participant.FirstName,
                    LastName = insuredCoverage.Insured.Participant.LastName,
                    Gender = insuredCoverage.Insured.Participant.Gender,
                    Smoker = insuredCoverage.Insured.TobaccoUse,
                    IncludeRiskRatings = insuredCoverage.Insured.HasSubstandardRating(_defaultValuesFactory, coverage),
                    Age = insuredCoverage.Insured.RetainedAge(ageCalculationMethod),
                    Retained = insuredCoverage.Insured.IsRetained(_dateTool, ageCalculationMethod),
                    BirthDate = insuredCoverage.Insured.Participant.DateOfBirth,
                    UnderwritingRiskClass = insuredCoverage.Insured.UwClass != null
                        ? insuredCoverage.Insured.TobaccoUse.UnderwritingClassProductIdentifier(insuredCoverage.Insured.UwClass.Value)
                        : string.Empty,
                    UnderwritingClassProductInfo = new UnderwritingClassProductInfo
                    {
                        UnderwritingClassProductIdentifier = insuredCoverage.Insured.UwClass != null
                            ? insuredCoverage.Insured.TobaccoUse.UnderwritingClassProductIdentifier(insuredCoverage.Insured.UwClass.Value)
                            : string.Empty,
                        PolicyProductCode = policyEntity.PolicyProductCode
                    },
                    OwnerWaiverPremiumExceeded = waiverPremiumExceeded && calcResultsAreAvailable
                });
            }

            return summaryCoverageInsured;
        }

        /// <summary>
        /// GetInsuredInformation
        /// </summary>
        /// <param name="insured"></param>
        /// <returns></returns>
        public InsuredInformation GetInsuredInformation(Insured insured)
        {
            // A lighter variant of GetInsuredInformationList for a single insured with no coverage
            // context. It fills identity, age, retention and smoker fields, and leaves the
            // risk-rating, underwriting and waiver fields unset.
            var ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

            return new InsuredInformation
            {
                InsuredId = insured.InsuredId,
                FirstName = insured.Participant.FirstName,
                LastName = insured.Participant.LastName,
                Gender = insured.Participant.Gender,
                Age = insured.RetainedAge(ageCalculationMethod),
                Retained = insured.IsRetained(_dateTool, ageCalculationMethod),
                BirthDate = insured.Participant.DateOfBirth,
                Smoker = insured.TobaccoUse
            };
        }
    }
}

/*
 * Gathers everything needed to list a policy's base coverages and packs it into a
 * CoveragesQueryContainer. It loads the available base coverage product infos, one per product
 * identifier. It asks the mediator for the policy's insureds. It reads the policy's base,
 * top-level coverage rows. Each row is turned into a CoverageQueryHelper enriched by the product,
 * cost of insurance and transaction managers and by an amount range helper. Two helpers are
 * resolved from the kernel on each call rather than injected. Another helper in this folder later
 * flattens the container into CoverageQueryInformation entries.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Extensions;
using ShortBus;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CostOfInsurance;
using FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    [Bind]
    public class CoverageProductsQueryHelper : ICoverageProductsQueryHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageProductManager _coverageProductManager;
        private readonly ICostOfInsuranceManager _costOfInsuranceManager;
        private readonly ITransactionProductManager _transactionProductManager;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        /// <summary>
        /// All dependencies are constructor injected and kept for the life of the instance. No
        /// other state is held, so calls share nothing but these services.
        /// </summary>
        public CoverageProductsQueryHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IFendeVanKernel fendeVanKernel,
            ICoverageProductManager coverageProductManager,
            ICostOfInsuranceManager costOfInsuranceManager,
            ITransactionProductManager transactionProductManager)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _coverageProductManager = coverageProductManager;
            _costOfInsuranceManager = costOfInsuranceManager;
            _transactionProductManager = transactionProductManager;
        }

        /// <summary>
        /// Runs three independent loads in order: product infos, then insureds, then coverage rows.
        /// It then maps the rows and assembles the container. The same product and insured lists
        /// are returned whatever rows are found.
        /// </summary>
        public async Task<CoveragesQueryContainer> CoverageProductsQuery(int policyId, int? coverageId)
        {
            var dbContext = _dbContextFactory.Get();
            // Grouping by CoverageProductIdentifier and taking First keeps one info per
            // identifier. If the manager returns three infos and two share identifier "A", two
            // remain, and the "A" kept is the first in the manager's order.
            var allAvailableCoverageProductInfos =
                _coverageProductManager.AllAvailableCoverageProductInfos(CoverageProductCode.Base).GroupBy(x => x.CoverageProductIdentifier)
                    .Select(x => x.First()).ToList();
            // If the insureds query reports an error, the container gets an empty insured list, so
            // the rest of the query still succeeds.
            var insuredsQueryResponse = await _mediator.RequestAsync(new InsuredsQuery { PolicyId = policyId });
            // Keeps only base product rows that have no parent coverage, so child coverages appear
            // only inside their parent's ChildCoverages. ToList runs the query here, before
            // mapping.
            var coveragesEntities =
                dbContext.Coverages.FindBy(policyId, coverageId) 
                    .Where(c => c.ProductCode == CoverageProductCode.Base && c.ParentCoverage == null)
                    .OrderedByCoverageIdAsc()
                    .ToList();
            var coveragesQuery = new CoveragesQueryContainer
            {
                CoverageQueryList = await MapCoverages(coveragesEntities),
                CoverageProductInfoList = allAvailableCoverageProductInfos,
                InsuredInformationList = !insuredsQueryResponse.HasQueryError()
                    ? insuredsQueryResponse.Data.Insureds
                    : new List<InsuredInformation>()
            };
            

            return coveragesQuery;
        }

        /// <summary>
        /// Builds one CoverageQueryHelper per coverage, in input order.
        /// </summary>
        private async Task<List<CoverageQueryHelper>> MapCoverages(IEnumerable<Coverage> coverages)
        {
            var coverageQueryHelpers = new List<CoverageQueryHelper>();
            // If the kernel yields no IChildCoverageHelper, the method returns an empty list. The
            // container then lists no coverages even when rows were found.
            var childCoverageHelper = _fendeVanKernel.TryGet<IChildCoverageHelper>();

            if (childCoverageHelper == null)
            {
                return coverageQueryHelpers;
            }

            // Unlike the child helper above, this helper is resolved with Get, not TryGet, so no
            // null check follows.
            var coverageAmountRangeHelper = _fendeVanKernel.Get<ICoverageAmountRangeHelper>();

            foreach (var coverage in coverages)
            {
                // The range is computed per coverage and fills MinCoverageAmount and
                // MaxCoverageAmount.
                var coverageAmountRangeInformation = coverageAmountRangeHelper.GetCoverageRange(coverage);
                
                // PaymentMode comes from the owning policy, not the coverage. InsuredCoverages and
                // CaseTransactions are deferred Select projections, so they are re-run each time
                // they are enumerated, for example by the insured id getters on
                // CoverageQueryHelper. ChildCoverages is passed through as entities.
                coverageQueryHelpers.Add(new CoverageQueryHelper
                {
                    CoverageId = coverage.CoverageId,
                    CoverageLivesType = coverage.CoverageLivesType,
                    ProductCode = coverage.ProductCode,
                    ShortName = coverage.ShortName,
                    LevelTermPeriod = coverage.LevelTermPeriod,
                    InitialGuaranteedPremiumPeriod = coverage.InitialGuaranteedPremiumPeriod,
                    RenewalProtectionBenefit = coverage.RenewalProtectionBenefit,
                    PaymentMode = coverage.Policy.PaymentMode,
                    EarlyCoverageTermination = coverage.EarlyCoverageTermination,
                    CoverageDuration = coverage.CoverageDuration,
                    PremiumOptionDuration = coverage.PremiumOptionDuration,
                    PremiumOptionToAge = coverage.PremiumOptionToAge,
                    MinCoverageAmount = coverageAmountRangeInformation.MinAmount,
                    MaxCoverageAmount = coverageAmountRangeInformation.MaxAmount,
                    CostOfInsuranceType = coverage.CostOfInsuranceType,
                    CostOfInsuranceTypes = _costOfInsuranceManager.RetrieveAvailableCostOfInsuranceTypes(coverage, CoverageProductCode.Base),
                    ApplicableCaseTransactionSubTypes = _transactionProductManager.RetrieveApplicableCaseTransactionSubTypes(coverage),
                    ApplicableCoverageLivesTypes = _coverageProductManager.RetrieveApplicableCoverageLivesTypes(coverage, CoverageProductCode.Base),
                    InsuredCoverages = coverage.InsuredCoverages.Select(ic => new CoverageInsuredInformation
                    {
                        InsuredId = ic.InsuredId,
                        InsuredType = ic.InsuredType
                    }),
                    CaseTransactions = coverage.Transactions.Select(ct => new Transactions.Common.TransactionInformation
                    {
                        CaseTransactionId = ct.CaseTransactionId,
                        TransactionType = ct.TransactionType,
                        SubType = ct.SubType,
                        TertiaryType = ct.TertiaryType,
                        Amount = ct.Amount,
                        StartAge = ct.StartAge,
                        StartYear = ct.StartYear
                    }),
                    ChildCoverages = coverage.ChildCoverages
                });
            }

            return coverageQueryHelpers;
        }
    }
}

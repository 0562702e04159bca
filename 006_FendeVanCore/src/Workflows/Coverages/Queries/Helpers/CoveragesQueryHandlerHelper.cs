/*
 * Builds coverage information trees for a policy's base coverages, and checks whether a policy
 * holds a coverage matching a product code. Get loads the top-level base coverages with their
 * child and insured links, reads the policy's payment mode once, and passes each coverage to
 * PopulateCoverageInformation. That method fills in ranges, insureds, transactions and options,
 * then recurses into child coverages using the same context and payment mode. Some helpers are
 * resolved from the kernel on each call, and the dividend option helper is optional.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Mappers;
using FendeVan.Core.Workflows.DividendOptions.Common;
using FendeVan.Core.Workflows.DividendOptions.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CostOfInsurance;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    [Bind]
    public class CoveragesQueryHandlerHelper : ICoveragesQueryHandlerHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICoveragesMapper _coveragesMapper;
        private readonly ICoverageProductManager _coverageProductManager;
        private readonly ICostOfInsuranceManager _costOfInsuranceManager;
        private readonly ICoverageTransactionHelper _coverageTransactionHelper;
        /// <summary>
        /// Resolves the coverage range, dividend option and transaction amount helpers on each call
        /// rather than receiving them in the constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ITransactionProductManager _transactionProductManager;

        public CoveragesQueryHandlerHelper(ITransactionProductManager transactionProductManager, ICoverageTransactionHelper coverageTransactionHelper, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, ICoverageProductManager coverageProductManager, ICostOfInsuranceManager costOfInsuranceManager, ICoveragesMapper coveragesMapper)
        {
            _dbContextFactory = dbContextFactory;
            _coveragesMapper = coveragesMapper;
            _coverageProductManager = coverageProductManager;
            _costOfInsuranceManager = costOfInsuranceManager;
            _fendeVanKernel = fendeVanKernel;
            _transactionProductManager = transactionProductManager;
            _coverageTransactionHelper = coverageTransactionHelper;
        }

        /// <summary>
        /// Returns one entry per root base coverage of the policy, or an empty list when it has
        /// none; child coverages appear only nested inside their parent's entry.
        /// </summary>
        public async Task<List<CoverageInformation>> Get(int policyId, IFendeVanDbContext inputDbContext = null, bool populateCoverageAmount = false)
        {
            // Every later query, including those in the recursive calls and the helpers, runs on
            // this one context, whether the caller passed it in or the factory supplied it.
            var dbContext = inputDbContext ?? _dbContextFactory.Get();
            // Requiring a null parent keeps child coverages out of the top level, so each one is
            // reached only once, through its parent's ChildCoverages.
            var coverageEntities = await dbContext.Coverages.Where(x => x.PolicyId == policyId && x.ProductCode == CoverageProductCode.Base && x.ParentCoverageId == null)
                .Include(x => x.ChildCoverages)
                .Include(x => x.InsuredCoverages)
                .ToListAsync();

            // If the policy row is missing, FirstOrDefaultAsync yields the type's default value,
            // and that becomes every entry's payment mode.
            var paymentMode = await dbContext.Policies.Where(x => x.PolicyId == policyId)
                .Select(x => x.PaymentMode)
                .FirstOrDefaultAsync();

            if (!coverageEntities.Any())
            {
                return new List<CoverageInformation>();
            }

            var returnValue = new List<CoverageInformation>();
            // Each coverage is awaited before the next starts because an Entity Framework context
            // does not support concurrent asynchronous operations; the result keeps the query's
            // order.
            foreach (var coverageEntity in coverageEntities)
            {
                returnValue.Add(await PopulateCoverageInformation(coverageEntity, dbContext, populateCoverageAmount, paymentMode));
            }

            return returnValue;
        }

        /// <summary>
        /// Maps a coverage entity and enriches it with further lookups, then calls itself for each
        /// child. The tree depth therefore follows the coverage hierarchy.
        /// </summary>
        private async Task<CoverageInformation> PopulateCoverageInformation(Coverage coverageEntity, IFendeVanDbContext dbContext, bool populateCoverageAmount, int paymentMode)
        {
            var coverageInformation = _coveragesMapper.MapToCoverageInformation(coverageEntity);
            var coverageRange = _fendeVanKernel.Get<ICoverageAmountRangeHelper>().GetCoverageRange(coverageEntity);
            coverageInformation.Coverage = coverageEntity.CoverageProductIdentifier();
            coverageInformation.PaymentMode = paymentMode;
            // FirstOrDefault gives 0 when no insured of that type is linked.
            var primaryInsuredId = coverageEntity.InsuredCoverages.Where(x => x.InsuredType == InsuredType.Primary).Select(x => x.InsuredId).FirstOrDefault();
            var jointInsuredId = coverageEntity.InsuredCoverages.Where(x => x.InsuredType == InsuredType.Joint).Select(x => x.InsuredId).FirstOrDefault();
            // 0 is turned into null. For example, with only a primary insured of id 12,
            // SingleLifeInsuredId is 12 and JointFirstToDieInsuredId is null.
            coverageInformation.SingleLifeInsuredId = primaryInsuredId > 0 ? primaryInsuredId : (int?)null;
            coverageInformation.JointFirstToDieInsuredId = jointInsuredId > 0 ? jointInsuredId : (int?)null;
            coverageInformation.MinCoverageAmount = coverageRange.MinAmount;
            coverageInformation.MaxCoverageAmount = coverageRange.MaxAmount;
            coverageInformation.RenewalProtectionBenefit = coverageEntity.RenewalProtectionBenefit;
            // The base product code is passed here and below for every coverage, including child
            // coverages.
            coverageInformation.CostOfInsuranceTypes = await _costOfInsuranceManager.RetrieveAvailableCostOfInsuranceTypesAsync(coverageEntity.CoverageId, CoverageProductCode.Base);
            // TryGet returns null when no binding exists, and then DividendOptions keeps whatever
            // the mapper set.
            var mapDividendOptionInformationHelper = _fendeVanKernel.TryGet<IMapDividendOptionInformationHelper>();
            if (mapDividendOptionInformationHelper != null)
            {
                coverageInformation.DividendOptions = await mapDividendOptionInformationHelper.Map(coverageEntity.DividendOptions, dbContext);
            }
            coverageInformation.ApplicableTransactionSubTypes = await _transactionProductManager.RetrieveApplicableCaseTransactionSubTypesAsync(coverageEntity.CoverageId);
            coverageInformation.ApplicableCoverageLivesTypes = await _coverageProductManager.RetrieveApplicableCoverageLivesTypesAsync(coverageEntity.CoverageId, CoverageProductCode.Base);
            // The projection runs in the database, so only these seven columns of each transaction
            // are read.
            coverageInformation.CaseTransactions = await dbContext.Transactions
                .Where(x => x.CoverageId == coverageEntity.CoverageId)
                .Select(ct => new TransactionInformation
                {
                    CaseTransactionId = ct.CaseTransactionId,
                    TransactionType = ct.TransactionType,
                    SubType = ct.SubType,
                    TertiaryType = ct.TertiaryType,
                    Amount = ct.Amount,
                    StartAge = ct.StartAge,
                    StartYear = ct.StartYear
                }).ToListAsync();

            // ChildCoverages is always assigned a list, which is empty when the coverage has no
            // children.
            var childCoverageInformationList = new List<CoverageInformation>();
            if (coverageEntity.ChildCoverages.Any())
            {
                foreach (var childCoverage in coverageEntity.ChildCoverages)
                {
                    // Children receive the root's payment mode and the same flag, so their amounts
                    // are filled in whenever the parent's are.
                    var childCoverageInformation = await PopulateCoverageInformation(childCoverage, dbContext, populateCoverageAmount, paymentMode);
                    childCoverageInformationList.Add(childCoverageInformation);
                }
            }
            coverageInformation.ChildCoverages = childCoverageInformationList;

            // Amount lookups cost extra queries per coverage and run only on request; otherwise
            // these three properties keep the mapper's values.
            if (populateCoverageAmount)
            {
                var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();
                coverageInformation.SolveByPayment = await _coverageTransactionHelper.IsSolveByPaymentAsync(coverageEntity.CoverageId, dbContext);
                coverageInformation.SolvedAmount = await coverageTransactionAmountHelper.RetrieveSolved(coverageEntity.CoverageId, dbContext);
                coverageInformation.SpecifyPayment = await coverageTransactionAmountHelper.RetrieveSpecified(coverageEntity.CoverageId, dbContext);
            }

            return coverageInformation;
        }

        public async Task<bool> ContainsCoverageBasedOnProductCode(int policyId, string productCode, IFendeVanDbContext inputDbContext = null)
        {
            // Only coverages (not cov options) are searched, by their coverage identifier. With no
            // coverages the result is false.
            var availableProductCodes = await (inputDbContext ?? _dbContextFactory.Get()).Coverages
                .Where(x => x.PolicyId == policyId && x.CoverageType == CoverageType.Coverage)
                .Select(x => new { x.ProductCode, x.ShortName, x.LevelTermPeriod, x.InitialGuaranteedPremiumPeriod })
                .ToListAsync();

            // The identifiers are built in memory after ToListAsync because the identifier method
            // cannot be translated to SQL. A match is a case-insensitive substring test: a
            // productCode of "abc" matches an identifier "XABCY". An empty productCode matches any
            // identifier, and a null one makes IndexOf throw.
            var isProductCodeAvailable = availableProductCodes.Select(x => CoverageProductExtension.CoverageProductIdentifier(
                    x.ProductCode, x.ShortName, x.LevelTermPeriod, x.InitialGuaranteedPremiumPeriod))
                .ToList()
                .Any(x => x.IndexOf(productCode, System.StringComparison.InvariantCultureIgnoreCase) >= 0);

            return isProductCodeAvailable;
        }
    }
}

/*
 * Creates optional-benefit coverages on a policy. A coverage is either a root with no parent, or a
 * child that ties one insured to an existing root and carries a default-amount transaction.
 * CreateOptionalBenefit chooses the path from insuredId. The root path saves the root first so it
 * has a CoverageId, then may call the child path for a lone qualifying insured or for ROPD. Both
 * paths ask the applicable-benefits helper which products each insured can take, and all work runs
 * on one context. Each path returns null when it creates nothing.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class CreateOptionalBenefitHelper : ICreateOptionalBenefitHelper
    {
        private readonly IGetApplicableOptionalBenefitsHelper _getApplicableOptionalBenefitsHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IDefaultValuesFactory _defaultValuesFactory;
        private readonly IAddCovOptionHelper _addCovOptionHelper;

        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        public CreateOptionalBenefitHelper(
            IFendeVanDbContextFactory dbContextFactory, 
            ICurrentInformationService currentInformationService, 
            IDefaultValuesFactory defaultValuesFactory,
            IFendeVanKernel fendeVanKernel,
            IGetApplicableOptionalBenefitsHelper getApplicableOptionalBenefitsHelper,
            IAddCovOptionHelper addCovOptionHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _defaultValuesFactory = defaultValuesFactory;
            _fendeVanKernel = fendeVanKernel;
            _getApplicableOptionalBenefitsHelper = getApplicableOptionalBenefitsHelper;
            _addCovOptionHelper = addCovOptionHelper;
        }

        /// <summary>
        /// If insuredId is above zero, a child is added under rootCovOptionId for that insured. If
        /// it is zero or below, rootCovOptionId is ignored and the root is created instead. A null
        /// dbContext is replaced by a new one from the factory, and the policy is read from that
        /// context.
        /// </summary>
        public async Task<Coverage> CreateOptionalBenefit(int policyId, int insuredId, int rootCovOptionId, string optionalBenefitUniqueIdentifier, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get();
            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == policyId);
            Coverage coverageEntity;
            if (insuredId > 0)
            {
                coverageEntity = await CreateChildOptionalBenefit(policyEntity, insuredId, rootCovOptionId, optionalBenefitUniqueIdentifier, dbContext);
            }
            else
            {
                coverageEntity = await CreateParentOptionalBenefit(policyEntity, optionalBenefitUniqueIdentifier, dbContext);
            }
            return coverageEntity;
        }

        /// <summary>
        /// Returns null and saves nothing in four cases: the insured already has a child under this
        /// root, the insured is not applicable, the product is not applicable, or no current
        /// information is set. The root path passes the product it already found as
        /// applicableCovOptionProduct, which skips the lookup.
        /// </summary>
        private async Task<Coverage> CreateChildOptionalBenefit(Policy policyEntity, int insuredId, int rootCovOptionId, string optionalBenefitUniqueIdentifier, IFendeVanDbContext dbContext, CovOptionProduct applicableCovOptionProduct = null)
        {
            _log.Debug("Creating optional benefit coverage option for an insured");

            // This guard stops a second child: any coverage under rootCovOptionId that is already
            // linked to this insured blocks the insert.
            var existingOptionalBenefit = await dbContext.Coverages.AnyAsync(c => c.ParentCoverageId == rootCovOptionId && c.InsuredCoverages.Any(ic => ic.InsuredId == insuredId));
            if (existingOptionalBenefit == true) return null;

            if (applicableCovOptionProduct == null)
            {
                var applicableCovOptionProductsGroupedByInsured = await _getApplicableOptionalBenefitsHelper.GetGroupedByInsuredAsync(new GetApplicableOptionalBenefitsInformation
                {
                    PolicyId = policyEntity.PolicyId,
                    OptionalBenefitUniqueIdentifier = optionalBenefitUniqueIdentifier
                });

                // The groups are keyed by insured objects, so the key is found by InsuredId before
                // the groups are indexed.
                var insured = applicableCovOptionProductsGroupedByInsured.Keys.FirstOrDefault(x => x.InsuredId == insuredId);
                if (insured == null) return null;

                applicableCovOptionProduct = applicableCovOptionProductsGroupedByInsured[insured].FirstOrDefault(x => x.CovOptionProductIdentifier() == optionalBenefitUniqueIdentifier);
                if (applicableCovOptionProduct == null) return null;
            }

            // TryGet leaves the helper null when none is bound, and then the product's ShortName
            // is used unchanged.
            var adjustShortNameHelper = _fendeVanKernel.TryGet<IAdjustShortNameHelper>();

            var coverageEntity = new Coverage
            {
                PolicyId = policyEntity.PolicyId,
                ProductCode = applicableCovOptionProduct.ProductCode,
                CoverageType = CoverageType.CovOption,
                CoverageLivesType = CoverageLivesType.Single,
                ParentCoverageId = rootCovOptionId,
                ShortName = adjustShortNameHelper == null ? applicableCovOptionProduct.ShortName : await adjustShortNameHelper.Adjust(applicableCovOptionProduct,insuredId)
            };
            // The link and the transaction refer to coverageEntity as an object, because its
            // CoverageId is not known before SaveChangesAsync.
            var insuredCoverage = new InsuredCoverage
            {
                Coverage = coverageEntity,
                InsuredId = insuredId,
                InsuredType = InsuredType.Other
            };

            // This check runs after the entities are built but before any is added to the context,
            // so returning null here leaves nothing pending.
            if (_currentInformationService.HasCurrentInformation() == false)
            {
                return null;
            }

            var policyProduct = _currentInformationService.GetPolicyProduct();
            var defaultBenefitAmount = GetDefaultTransactionAmount(policyProduct, applicableCovOptionProduct);
            var defaultTransaction = new Transaction
            {
                Coverage = coverageEntity,
                TransactionType = TransactionType.CovOption,
                Amount = defaultBenefitAmount
            };

            dbContext.Coverages.Add(coverageEntity);
            dbContext.InsuredCoverages.Add(insuredCoverage);
            dbContext.Transactions.Add(defaultTransaction);

            // Adding a benefit marks the policy's calc results as not up to date, on the same
            // context, before the single save.
            await SetCalcResultsAreUpToDateAsync(policyEntity, false, dbContext);

            await dbContext.SaveChangesAsync();
            return coverageEntity;
        }

        /// <summary>
        /// Maps the rider's product code to the matching engine default: ADB, BVP, CTB or GIB. Any
        /// other code leaves result at 0, so the transaction amount is 0. For example,
        /// ReturnOfPremiumOnDeath gives 0. Being virtual, the method can be overridden.
        /// </summary>
        protected virtual decimal? GetDefaultTransactionAmount(PolicyProduct policyProduct, CovOptionProduct covOptionProduct)
        {
            var defaultValuesEngine = _defaultValuesFactory.GetDefaultValues(policyProduct);

            decimal result = default(decimal);
            switch (covOptionProduct.ProductCode)
            {
                case CoverageProductCode.AccidentalDeathBenefit:
                    result = defaultValuesEngine.DefaultADBBenefit;
                    break;

                case CoverageProductCode.BusinessValueProtection:
                    result = defaultValuesEngine.DefaultBVPBenefit;
                    break;

                case CoverageProductCode.ChildrensLevelTermRider:
                    result = defaultValuesEngine.DefaultCTBBenefit;
                    break;

                case CoverageProductCode.GuaranteedInsurability:
                    result = defaultValuesEngine.DefaultGIBBenefit;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns null when no insured has an applicable product, or when a matching root already
        /// exists. Otherwise it returns the new child if one was made, else the root.
        /// </summary>
        private async Task<Coverage> CreateParentOptionalBenefit(Policy policyEntity, string optionalBenefitUniqueIdentifier, IFendeVanDbContext dbContext)
        {
            _log.Debug("Creating the optional benefit root coverage");

            var applicableCovOptionProductsGroupedByInsured = await _getApplicableOptionalBenefitsHelper.GetGroupedByInsuredAsync(new GetApplicableOptionalBenefitsInformation
            {
                PolicyId = policyEntity.PolicyId,
                OptionalBenefitUniqueIdentifier = optionalBenefitUniqueIdentifier
            });
            // The root takes its product from the first insured group that has any product.
            var covOptionProductsForParentCoverage = applicableCovOptionProductsGroupedByInsured.Values.FirstOrDefault(x => x.Any());
            var covOptionProduct = covOptionProductsForParentCoverage?.FirstOrDefault();
            if (covOptionProduct == null) return null; //This means there is no available option benefit for all insureds to create an empty root coverage

            // A root is a coverage with no parent. Matching on ShortName as well as ProductCode
            // lets roots with the same code but different names coexist.
            var isParentCoverageExists = await dbContext.Coverages.AnyAsync(c => c.PolicyId == policyEntity.PolicyId && c.ProductCode == covOptionProduct.ProductCode && c.ShortName == covOptionProduct.ShortName && c.ParentCoverageId == null);
            if (isParentCoverageExists) return null;

            var coverageEntity = new Coverage
            {
                PolicyId = policyEntity.PolicyId,
                ProductCode = covOptionProduct.ProductCode,
                CoverageType = CoverageType.CovOption,
                CoverageLivesType = CoverageLivesType.Single,
                ShortName = covOptionProduct.ShortName
            };

            dbContext.Coverages.Add(coverageEntity);
            // The root is saved here, before any child exists, so that its CoverageId can become
            // the child's ParentCoverageId. This save does not mark calc results stale.
            await dbContext.SaveChangesAsync();

            //Parent coverage should be created together with the the only one child Opt Ben Coverage when there is only one qualified insured for the coverage options.
            //Also in case of ROPD firstly child Opt Ben will be created no matter how much is the number of the insureds.
            var insuredWhoQualifyForOptionBenefit = policyEntity.Insureds
                .Where(i => _getApplicableOptionalBenefitsHelper.IsOptionBenefitApplicable(i, optionalBenefitUniqueIdentifier, covOptionProduct.ProductCode)).ToList();
            // Example with ADB: if two insureds qualify, only the root is created and returned; if
            // one qualifies, that insured also gets a child, and the child is returned. For ROPD
            // with three qualifying insureds, only the first in the list gets a child. For ROPD
            // with none, no child is made.
            if(insuredWhoQualifyForOptionBenefit.Count == 1 || coverageEntity.ProductCode == CoverageProductCode.ReturnOfPremiumOnDeath)
            {
                var singleQualifiedInsured = insuredWhoQualifyForOptionBenefit.FirstOrDefault();
                if (singleQualifiedInsured != null)
                {
                    // If the child returns null, for example because it is a duplicate or no
                    // current information is set, the root is returned instead.
                    coverageEntity = await CreateChildOptionalBenefit(policyEntity, singleQualifiedInsured.InsuredId, coverageEntity.CoverageId, optionalBenefitUniqueIdentifier, dbContext, covOptionProduct) ?? coverageEntity;
                }
            }
            return coverageEntity;
        }

        private int GetInsuredAge(Insured insured)
        {
            return insured.RetainedAge(_currentInformationService.GetAgeCalculationMethod());
        }

        /// <summary>
        /// The calc-results helper is resolved from the kernel on each call and is given the
        /// caller's context.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(
                policy, calcResultsAreUpToDate, dbContext
            );
        }
    }
}

/*
 * Narrows a list of coverage products to those that fit one stored coverage and every insured
 * linked to it. The coverage-level methods read the coverage's specified face amount transaction,
 * its product identity and its lives type from the public schema context. They filter the list by
 * a coverage identifier, then by jurisdiction, then by lives type, and pass the survivors through
 * the insured-level filter once per linked insured. The insured-level filter keeps a product when
 * it has no underwriting class products, or when the underwriting class filter resolved from the
 * kernel returns at least one match for that insured. The sync and async variants mirror each
 * other, and the policy product comes from the caller or falls back to the current-information
 * service.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Ninject;
using Coverage = FendeVan.Core.Models.Coverage;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts
{
    [Bind]
    public class CoverageProductFilterHelper : ICoverageProductFilterHelper
    {
        #region Variable(s)

        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Every filter method gets its public schema context from this factory to read
        /// transactions, coverages and insured-coverage links.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Used as a locator: each insured-level call resolves the underwriting class filter helper
        /// from it instead of taking it through the constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        #endregion

        #region Constructor(s)

        public CoverageProductFilterHelper(ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
        {
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        #endregion

        #region Public Method(s)

        #region Filter By Coverage Information

        #region Async

        /// <summary>
        /// coverageId must name an existing coverage row; otherwise the projection below yields
        /// null and reading its ProductCode throws a NullReferenceException.
        /// </summary>
        public async Task<List<CoverageProduct>> FilterByCoverageInformationAsync(List<CoverageProduct> list, int coverageId, string jurisdiction, PolicyProduct innerPolicyProduct = null)
        {
            #region Get Policy Product && Get DbContext

            // A caller-supplied policy product takes precedence, and the current-information
            // service is consulted only when none is given.
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
            var context = _dbContextFactory.Get(SchemaName.Public);

            #endregion

            #region Face Amount Specified for Coverage

            // Enum values on both sides are cast to integers so the comparison is numeric. With no
            // matching transaction, faceAmount is the default of Amount's type, and with several
            // the unordered FirstOrDefault takes whichever row comes back first.
            var faceAmount = await (from ct in context.Transactions where ct.CoverageId == coverageId && (int) ct.TransactionType == (int) TransactionType.FaceAmount && (int?) ct.SubType == (int?) TransactionSubType.FaceAmountSpecified select ct.Amount).FirstOrDefaultAsync();

            #endregion

            #region Filter Information

            var coverageEntity = context.Coverages.Where(x => x.CoverageId == coverageId);
            // Projects only the five columns needed to build the identifier and filter by lives
            // type, instead of loading the whole coverage.
            var result = from x in coverageEntity select new {x.ProductCode, x.ShortName, x.LevelTermPeriod, x.InitialGuaranteedPremiumPeriod, x.CoverageLivesType};
            var coverageEntityInformation = await result.FirstOrDefaultAsync();
            // The identifier is built from product code, short name, level term period and initial
            // guaranteed premium period, so products that differ in any of these are told apart.
            var coverageProductIdentifier = CoverageProductExtension.CoverageProductIdentifier(coverageEntityInformation.ProductCode, coverageEntityInformation.ShortName, coverageEntityInformation.LevelTermPeriod, coverageEntityInformation.InitialGuaranteedPremiumPeriod);
            // AsQueryable over an in-memory list keeps these filters in memory; the order is
            // identifier, then jurisdiction, then lives type.
            var currentList = list.AsQueryable().FilterByCoverageUniqueIdentifier(coverageProductIdentifier);
            currentList = currentList.FilterByJurisdiction(jurisdiction);
            currentList = currentList.FilterByLivesType(coverageEntityInformation.CoverageLivesType);

            #endregion

            #region Filter by insureds

            // Collects the ids of the insureds attached to this coverage; an empty list leaves the
            // three filters' result unchanged.
            var insureds = await context.InsuredCoverages.Where(x => x.CoverageId == coverageId).Select(ic => ic.InsuredId).ToListAsync();

            var returnValue = currentList.ToList();
            // Each pass filters the previous pass's output, so a product survives only if it fits
            // every insured. For example, if insured 1 keeps A and B out of A, B and C, insured 2
            // only checks A and B.
            foreach (var insured in insureds)
            {
                // The resolved policy product is passed on so the fallback lookup is not repeated
                // per insured, along with the coverage's face amount.
                returnValue = await FilterByInsuredInformationAsync(returnValue, insured, faceAmount, policyProduct);
            }

            #endregion

            return returnValue;
        }

        #endregion

        #region Sync

        /// <summary>
        /// Blocking twin of the async method above, with the same steps, order and precondition on
        /// coverageId.
        /// </summary>
        public List<CoverageProduct> FilterByCoverageInformation(List<CoverageProduct> list, int coverageId, string jurisdiction, PolicyProduct innerPolicyProduct = null)
        {
            #region Get Policy Product && Get DbContext

            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
            var context = _dbContextFactory.Get(SchemaName.Public);

            #endregion

            #region Face Amount Specified for Coverage

            var faceAmount = (from ct in context.Transactions where ct.CoverageId == coverageId && (int) ct.TransactionType == (int) TransactionType.FaceAmount && (int?) ct.SubType == (int?) TransactionSubType.FaceAmountSpecified select ct.Amount).FirstOrDefault();

            #endregion

            #region Filter Information

            var coverageEntity = context.Coverages.Where(x => x.CoverageId == coverageId);
            var result = from x in coverageEntity select new {x.ProductCode, x.ShortName, x.LevelTermPeriod, x.InitialGuaranteedPremiumPeriod, x.CoverageLivesType};
            var coverageEntityInformation = result.FirstOrDefault();
            var coverageProductIdentifier = CoverageProductExtension.CoverageProductIdentifier(coverageEntityInformation.ProductCode, coverageEntityInformation.ShortName, coverageEntityInformation.LevelTermPeriod, coverageEntityInformation.InitialGuaranteedPremiumPeriod);
            var currentList = list.AsQueryable().FilterByCoverageUniqueIdentifier(coverageProductIdentifier);
            currentList = currentList.FilterByJurisdiction(jurisdiction);
            currentList = currentList.FilterByLivesType(coverageEntityInformation.CoverageLivesType);

            #endregion

            #region Filter by insureds

            var insureds = context.InsuredCoverages.Where(x => x.CoverageId == coverageId).Select(ic => ic.InsuredId).ToList();

            var returnValue = currentList.ToList();
            foreach (var insured in insureds)
            {
                returnValue = FilterByInsuredInformation(returnValue, insured, faceAmount, policyProduct);
            }

            #endregion

            return returnValue;
        }

        #endregion

        /// <summary>
        /// Overload for a caller that already holds the Coverage entity. It skips the coverage
        /// query and hands the entity straight to the identifier filter, but still queries face
        /// amount and insureds by its CoverageId.
        /// </summary>
        public List<CoverageProduct> FilterByCoverageInformation(List<CoverageProduct> list, Coverage coverageEntity, string jurisdiction, PolicyProduct innerPolicyProduct = null)
        {
            #region Get Policy Product && Get DbContext

            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
            var context = _dbContextFactory.Get(SchemaName.Public);

            #endregion

            #region Face Amount Specified for Coverage

            var faceAmount = (from ct in context.Transactions where ct.CoverageId == coverageEntity.CoverageId && (int) ct.TransactionType == (int) TransactionType.FaceAmount && (int?) ct.SubType == (int?) TransactionSubType.FaceAmountSpecified select ct.Amount).FirstOrDefault();

            #endregion

            #region Filter Information

            var currentList = list.AsQueryable().FilterByCoverageUniqueIdentifier(coverageEntity);
            currentList = currentList.FilterByJurisdiction(jurisdiction);
            currentList = currentList.FilterByLivesType(coverageEntity.CoverageLivesType);

            #endregion

            #region Filter by insureds

            var insureds = context.InsuredCoverages.Where(x => x.CoverageId == coverageEntity.CoverageId).Select(ic => ic.InsuredId).ToList();

            var returnValue = currentList.ToList();
            foreach (var insured in insureds)
            {
                returnValue = FilterByInsuredInformation(returnValue, insured, faceAmount, policyProduct);
            }

            #endregion

            return returnValue;
        }

        #endregion

        #region Filter By Insured Information

        #region Async

        /// <summary>
        /// Returns a new list and leaves the input unchanged. The amount may be null, in which case
        /// it is passed through to the underwriting class filter as null.
        /// </summary>
        public async Task<List<CoverageProduct>> FilterByInsuredInformationAsync(List<CoverageProduct> list, int insuredId, decimal? amount = null, PolicyProduct innerPolicyProduct = null)
        {
            #region Get Policy Product

            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            #endregion

            // Resolved on every call, so each invocation asks the kernel for the helper again.
            var service = _fendeVanKernel.Get<IUnderwritingClassProductFilterHelper>();
            var returnValue = new List<CoverageProduct>();
            foreach (var product in list)
            {
                // We add those coverages that do not have underwriting
                if (!product.UnderwritingClassProductList.Any())
                {
                    returnValue.Add(product);
                    continue;
                }

                // The age calculation method comes from the policy product, and the issue age is
                // always taken as the insured's age here.
                var result = await service.FilterByInsuredInformationAsync(product.UnderwritingClassProductList, insuredId, policyProduct.GetAgeCalculationMethod(), IssueAgeType.InsuredAge, amount);

                // One matching underwriting class is enough to keep the whole product, and its
                // UnderwritingClassProductList is not replaced by the filtered result.
                if (result.Any())
                {
                    returnValue.Add(product);
                }
            }

            return returnValue;
        }

        #endregion

        #region Sync

        /// <summary>
        /// Blocking twin of FilterByInsuredInformationAsync, with the same keep rules; the
        /// coverage-level sync methods call it once per insured.
        /// </summary>
        public List<CoverageProduct> FilterByInsuredInformation(List<CoverageProduct> list, int insuredId, decimal? amount = null, PolicyProduct innerPolicyProduct = null)
        {
            #region Get Policy Product

            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            #endregion

            var service = _fendeVanKernel.Get<IUnderwritingClassProductFilterHelper>();
            var returnValue = new List<CoverageProduct>();
            foreach (var product in list)
            {
                // We add those coverages that do not have underwriting
                if (!product.UnderwritingClassProductList.Any())
                {
                    returnValue.Add(product);
                    continue;
                }

                // The same arguments as the async path, so the sync and async results agree for
                // the same data.
                var result = service.FilterByInsuredInformation(product.UnderwritingClassProductList, insuredId, policyProduct.GetAgeCalculationMethod(), IssueAgeType.InsuredAge, amount);

                if (result.Any())
                {
                    returnValue.Add(product);
                }
            }

            // Product order follows the input list, since products are only appended as they pass.
            return returnValue;
        }

        #endregion

        #endregion

        #endregion
    }
}

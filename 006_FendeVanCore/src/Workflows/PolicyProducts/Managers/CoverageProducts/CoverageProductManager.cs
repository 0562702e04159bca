/*
 * Answers which coverage products are offered under a policy product, and which apply to a policy,
 * coverage or insured already stored in the database. Most lookups first get the policy product
 * from the base class's InnerGetPolicyProduct, or from one passed in, and return an empty list or
 * null when there is none. Queries load the needed entities or columns through the context
 * factory. Identifiers and the policy product then go to an ICoverageProductHelper that is
 * resolved from the kernel on each call. The "filtered by conflicting object" variants also read
 * the type and product code of each coverage on the policy and drop products that
 * IsConflictingObject reports as clashing. Most public members come in synchronous and
 * Task-returning pairs, many of which delegate to a shared protected Inner method.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Dynamic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Helpers;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts
{
    /// <summary>
    /// Extends BaseProductManager, whose InnerGetPolicyProduct supplies the policy product for
    /// nearly every method here; which product that is depends on the constructor used.
    /// </summary>
    public class CoverageProductManager : BaseProductManager, ICoverageProductManager
    {
        /// <summary>
        /// Each query calls Get() on this factory at the point of use; no context is held in a
        /// field.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IApplicableCoverageLivesTypesHelper _applicableCoverageLivesTypesHelper;
        /// <summary>
        /// Used as a service locator: ICoverageProductHelper is resolved from it inside each method
        /// instead of being injected, so the binding in effect at call time is the one used.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        /// <summary>
        /// Injected constructor: the base class is given the current-information service instead of
        /// a fixed policy product.
        /// </summary>
        public CoverageProductManager(
            IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IApplicableCoverageLivesTypesHelper applicableCoverageLivesTypesHelper,
            IFendeVanKernel fendeVanKernel)
            : base(currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _applicableCoverageLivesTypesHelper = applicableCoverageLivesTypesHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// This constructor takes the lives types helper that the kernel binds by default, so
        /// instances created this way need only the context factory and the kernel.
        /// </summary>
        public CoverageProductManager(PolicyProduct overridePolicyProduct, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
            : base(overridePolicyProduct)
        {
            _dbContextFactory = dbContextFactory;
            // The lives-types helper is built with new here rather than being asked of the kernel.
            _applicableCoverageLivesTypesHelper = new ApplicableCoverageLivesTypesHelper();
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Task-returning counterpart of AllAvailableCoverageProducts; it calls the synchronous
        /// method and returns that method's list as the task's result.
        /// </summary>
        public virtual async Task<List<CoverageProduct>> AllAvailableCoverageProductsAsync(CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null, PolicyProduct policyProduct = null)
        {
            return AllAvailableCoverageProducts(coverageProductCode, coverageLivesType, policyProduct);
        }

        public virtual List<CoverageProduct> AllAvailableCoverageProducts(CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null, PolicyProduct policyProduct = null)
        {
            // A policy product supplied by the caller takes precedence; otherwise the base class's
            // current one is used.
            if (policyProduct == null)
            {
                policyProduct = InnerGetPolicyProduct();
            }

            // With no policy product at all the result is an empty list rather than null, so
            // callers can enumerate it without a null check.
            if (policyProduct == null)
            {
                return new List<CoverageProduct>();
            }

            // The helper does the actual selection; both optional filters pass through unchanged,
            // and a null filter is handed on as null.
            return _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveAllAvailableCoverageProducts<CoverageProduct>(coverageProductCode, coverageLivesType, policyProduct);
        }

        public virtual async Task<List<CoverageProductInfo>> AllAvailableCoverageProductInfosAsync(CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null)
        {
            var policyProduct = InnerGetPolicyProduct();

            if (policyProduct != null)
            {
                // Each product is projected to a CoverageProductInfo that pairs the policy
                // product's ProductCode with that product's identifier; see
                // GetCoverageProductInfoFromCoverageProduct.
                return (await AllAvailableCoverageProductsAsync(coverageProductCode, coverageLivesType)).Select(cp => GetCoverageProductInfoFromCoverageProduct(cp, policyProduct.ProductCode)).ToList();
            }

            return new List<CoverageProductInfo>();
        }

        public virtual List<CoverageProductInfo> AllAvailableCoverageProductInfos(CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null)
        {
            var policyProduct = InnerGetPolicyProduct();

            if (policyProduct != null)
            {
                // The helper is asked for CoverageProductInfo items directly; the local
                // policyProduct only decides whether the call is made and is not passed to it.
                return _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveAllAvailableCoverageProducts<CoverageProductInfo>(coverageProductCode, coverageLivesType);
            }

            return new List<CoverageProductInfo>();
        }

        /// <summary>
        /// Public wrapper that leaves overridePolicyProduct at null, so the current policy product
        /// is the one used.
        /// </summary>
        public virtual List<CoverageProduct> AllAvailableCoverageProductsFilteredByConflictingObject(int policyId, CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null)
        {
            return InnerAllAvailableCoverageProductsFilteredByConflictingObject(policyId, coverageProductCode, coverageLivesType);
        }

        public virtual async Task<List<CoverageProduct>> AllAvailableCoverageProductsFilteredByConflictingObjectAsync(int policyId, CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null)
        {
            return await InnerAllAvailableCoverageProductsFilteredByConflictingObjectAsync(policyId, coverageProductCode, coverageLivesType);
        }

        public virtual async Task<List<CoverageProductInfo>> AllAvailableCoverageProductInfosFilteredByConflictingObjectAsync(int policyId, CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null)
        {
            var policyProduct = InnerGetPolicyProduct();

            // Every info item gets its ProductCode from the policy product read on the line above.
            return (await InnerAllAvailableCoverageProductsFilteredByConflictingObjectAsync(policyId, coverageProductCode, coverageLivesType)).Select(x => GetCoverageProductInfoFromCoverageProduct(x, policyProduct.ProductCode)).ToList();
        }

        /// <summary>
        /// Keeps the available products that do not clash with coverages already on the policy. An
        /// overridePolicyProduct, when given, is used for the null check in place of the current
        /// one.
        /// </summary>
        protected virtual async Task<List<CoverageProduct>> InnerAllAvailableCoverageProductsFilteredByConflictingObjectAsync(int policyId, CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null, PolicyProduct overridePolicyProduct = null)
        {
            var policyProduct = overridePolicyProduct ?? InnerGetPolicyProduct();
            var returnValue = new List<CoverageProduct>();

            if (policyProduct == null)
            {
                return returnValue;
            }

            // Only CoverageType and ProductCode are selected, so two columns per coverage are read
            // rather than whole entities; an unknown policyId gives an empty conflict list.
            var conflictObjects = await _dbContextFactory.Get().Coverages.Where(x => x.PolicyId == policyId).Select(x => new CoverageEntityConflictObject() { CoverageType = x.CoverageType, ProductCode = x.ProductCode }).ToListAsync();

            // Candidates come from AllAvailableCoverageProducts with the same filters. They are
            // appended in the order the helper returned them, so that order is kept.
            foreach (var coverageProduct in AllAvailableCoverageProducts(coverageProductCode, coverageLivesType))
            {
                if (!conflictObjects.IsConflictingObject(coverageProduct))
                {
                    returnValue.Add(coverageProduct);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Blocking twin of the method above, using ToList instead of ToListAsync; the two must
        /// change together to keep sync and async callers consistent.
        /// </summary>
        protected virtual List<CoverageProduct> InnerAllAvailableCoverageProductsFilteredByConflictingObject(int policyId, CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null, PolicyProduct overridePolicyProduct = null)
        {
            var policyProduct = overridePolicyProduct ?? InnerGetPolicyProduct();
            var returnValue = new List<CoverageProduct>();

            if (policyProduct == null)
            {
                return returnValue;
            }

            var conflictObjects = _dbContextFactory.Get().Coverages.Where(x => x.PolicyId == policyId).Select(x => new CoverageEntityConflictObject() { CoverageType = x.CoverageType, ProductCode = x.ProductCode }).ToList();

            foreach (var coverageProduct in AllAvailableCoverageProducts(coverageProductCode, coverageLivesType))
            {
                if (!conflictObjects.IsConflictingObject(coverageProduct))
                {
                    returnValue.Add(coverageProduct);
                }
            }

            return returnValue;
        }

        public virtual CoverageProduct RetrieveAvailableCoverageProduct(string coverageProductUniqueIdentifier, CoverageProductCode? coverageProductCode = null, CoverageLivesType? coverageLivesType = null)
        {
            // The current policy product is passed to the helper without a null check here, so the
            // helper decides what a null policy product means.
            return _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveAvailableCoverageProduct(coverageProductUniqueIdentifier, coverageProductCode, coverageLivesType, InnerGetPolicyProduct());
        }

        /// <summary>
        /// The parameter order differs from RetrieveAvailableCoverageProduct: lives type comes
        /// before product code here, so positional callers must take care.
        /// </summary>
        public CoverageProduct RetrieveAvailableCoverageProductFilteredByConflictingObject(int policyId, string coverageProductUniqueIdentifier, CoverageLivesType? coverageLivesType = null, CoverageProductCode? coverageProductCode = null)
        {
            return InnerRetrieveAvailableCoverageProductFilteredByConflictingObject(policyId, coverageProductUniqueIdentifier, coverageLivesType, coverageProductCode);
        }

        public async Task<CoverageProduct> RetrieveAvailableCoverageProductFilteredByConflictingObjectAsync(int policyId, string coverageProductUniqueIdentifier, CoverageLivesType? coverageLivesType = null, CoverageProductCode? coverageProductCode = null)
        {
            return await InnerRetrieveAvailableCoverageProductFilteredByConflictingObjectAsync(policyId, coverageProductUniqueIdentifier, coverageLivesType, coverageProductCode);
        }

        /// <summary>
        /// Finds one product by its unique identifier. Null is returned both when no product
        /// matches and when the match conflicts with a coverage on the policy, so a null result
        /// does not tell the two cases apart.
        /// </summary>
        protected virtual async Task<CoverageProduct> InnerRetrieveAvailableCoverageProductFilteredByConflictingObjectAsync(int policyId, string coverageProductUniqueIdentifier, CoverageLivesType? coverageLivesType = null, CoverageProductCode? coverageProductCode = null)
        {
            var policyProduct = InnerGetPolicyProduct();

            if (policyProduct == null)
            {
                return null;
            }

            // The conflict list is read before the product lookup, so the database call happens
            // even when no product matches.
            var conflictObjects = await _dbContextFactory.Get().Coverages.Where(x => x.PolicyId == policyId).Select(x => new CoverageEntityConflictObject() { CoverageType = x.CoverageType, ProductCode = x.ProductCode }).ToListAsync();

            // Loads the full available list and wraps it as an in-memory IQueryable so the
            // FilterByCoverageUniqueIdentifier extension can apply, then keeps the first match;
            // with several matches, the one the helper listed first wins.
            var returnValue = _fendeVanKernel.Get<ICoverageProductHelper>()
                .RetrieveAllAvailableCoverageProducts<CoverageProduct>(coverageProductCode, coverageLivesType).AsQueryable()
                .FilterByCoverageUniqueIdentifier(coverageProductUniqueIdentifier).FirstOrDefault();

            if (returnValue == null)
            {
                return null;
            }

            return conflictObjects.IsConflictingObject(returnValue) ? null : returnValue;
        }

        /// <summary>
        /// Synchronous counterpart. It looks the product up through the helper's
        /// RetrieveAvailableCoverageProduct instead of filtering the full list, then applies the
        /// same two null returns.
        /// </summary>
        protected virtual CoverageProduct InnerRetrieveAvailableCoverageProductFilteredByConflictingObject(int policyId, string coverageProductUniqueIdentifier, CoverageLivesType? coverageLivesType = null, CoverageProductCode? coverageProductCode = null)
        {
            var policyProduct = InnerGetPolicyProduct();

            if (policyProduct == null)
            {
                return null;
            }

            var conflictObjects = _dbContextFactory.Get().Coverages.Where(x => x.PolicyId == policyId).Select(x => new CoverageEntityConflictObject() { CoverageType = x.CoverageType, ProductCode = x.ProductCode }).ToList();

            var returnValue = _fendeVanKernel.Get<ICoverageProductHelper>()
                .RetrieveAvailableCoverageProduct(coverageProductUniqueIdentifier, coverageProductCode, coverageLivesType);

            if (returnValue == null)
            {
                return null;
            }

            if (conflictObjects.IsConflictingObject(returnValue))
            {
                return null;
            }

            return returnValue;
        }

        public virtual List<CoverageProduct> RetrieveApplicableCoverageProducts(int policyId, CoverageProductCode? coverageProductCode)
        {
            // One query loads the policy with its coverages, their insureds through
            // InsuredCoverages, their transactions and the portfolio. FirstOrDefault gives null
            // for an unknown policyId, which the inner method turns into an empty list.
            var policyEntity = _dbContextFactory.Get().Policies.Where(x => x.PolicyId == policyId).Include(x => x.Coverages.Select(c => c.InsuredCoverages.Select(ic => ic.Insured))).Include(x => x.Coverages.Select(c => c.Transactions)).Include(x => x.Portfolio).FirstOrDefault();

            return InnerRetrieveApplicableCoverageProducts(policyEntity, coverageProductCode);
        }

        public virtual async Task<List<CoverageProduct>> RetrieveApplicableCoverageProductsAsync(int policyId, CoverageProductCode? coverageProductCode)
        {
            var policyEntity = await _dbContextFactory.Get().Policies.Where(x => x.PolicyId == policyId).Include(x => x.Coverages.Select(c => c.InsuredCoverages.Select(ic => ic.Insured))).Include(x => x.Coverages.Select(c => c.Transactions)).Include(x => x.Portfolio).FirstOrDefaultAsync();

            return InnerRetrieveApplicableCoverageProducts(policyEntity, coverageProductCode);
        }

        public virtual List<CoverageProduct> RetrieveApplicableCoverageProducts(Policy policyEntity, CoverageProductCode? coverageProductCode)
        {
            return InnerRetrieveApplicableCoverageProducts(policyEntity, coverageProductCode);
        }

        /// <summary>
        /// Shared by the id-based and entity-based overloads. The policy product check comes first,
        /// so with no policy product an empty list is returned even for a null policy entity.
        /// </summary>
        protected virtual List<CoverageProduct> InnerRetrieveApplicableCoverageProducts(Policy policyEntity, CoverageProductCode? coverageProductCode)
        {
            var policyProduct = InnerGetPolicyProduct();
            if (policyProduct == null)
            {
                return new List<CoverageProduct>();
            }

            var helper = _fendeVanKernel.Get<ICoverageProductHelper>();
            var returnValue = new List<CoverageProduct>();

            if (policyEntity == null)
            {
                return returnValue;
            }
                
            // Keeps only coverages of CoverageType.Coverage and, when a product code is given,
            // only those with that code; with a null code every such coverage passes. Example: A
            // (Coverage, code X), B (Coverage, code Y) and C of another type give [A] for code X
            // and [A, B] for null.
            var coverages = policyEntity.Coverages.Where(x => x.CoverageType == CoverageType.Coverage && (coverageProductCode != null ? x.ProductCode == coverageProductCode : true)).ToList();

            foreach (var coverage in coverages)
            {
                // Each coverage is resolved by id against the policy product. Coverages for which
                // the helper finds no applicable product are skipped, so the result can be shorter
                // than the coverage list.
                var applicableCoverageProduct = helper.RetrieveApplicableCoverageProduct(coverage.CoverageId, policyProduct);

                if (applicableCoverageProduct != null)
                {
                    returnValue.Add(applicableCoverageProduct);
                }
            }

            return returnValue;
        }

        public virtual CoverageProduct RetrieveApplicableCoverageProduct(int coverageId)
        {
            // Loads the coverage with its insureds, transactions and the policy's portfolio; an
            // unknown coverageId gives null, and the inner method then returns null.
            var coverageEntity = _dbContextFactory.Get().Coverages.Where(x => x.CoverageId == coverageId).Include(x => x.InsuredCoverages.Select(ic => ic.Insured)).Include(x => x.Transactions).Include(x => x.Policy.Portfolio).FirstOrDefault();

            return InnerRetrieveApplicableCoverageProduct(coverageEntity);
        }

        public virtual async Task<CoverageProduct> RetrieveApplicableCoverageProductAsync(int coverageId)
        {
            var coverageEntity = await _dbContextFactory.Get().Coverages.Where(x => x.CoverageId == coverageId).Include(x => x.InsuredCoverages.Select(ic => ic.Insured)).Include(x => x.Transactions).Include(x => x.Policy.Portfolio).FirstOrDefaultAsync();

            return InnerRetrieveApplicableCoverageProduct(coverageEntity);
        }

        public virtual CoverageProduct RetrieveApplicableCoverageProduct(Coverage coverageEntity)
        {
            return InnerRetrieveApplicableCoverageProduct(coverageEntity);
        }

        /// <summary>
        /// Returns null when either the policy product or the coverage is missing; otherwise only
        /// the coverage's id goes to the helper, not the loaded entity.
        /// </summary>
        protected virtual CoverageProduct InnerRetrieveApplicableCoverageProduct(Coverage coverageEntity)
        {
            var policyProduct = InnerGetPolicyProduct();
            var helper = _fendeVanKernel.Get<ICoverageProductHelper>();

            //NOTE: Check that the policy product and coverage entity exist
            if (policyProduct != null)
            {
                if (coverageEntity == null)
                {
                    return null;
                }

                return helper.RetrieveApplicableCoverageProduct(coverageEntity.CoverageId, policyProduct);
            }

            return null;
        }

        public virtual List<CoverageProduct> RetrieveApplicableCoverageProductsForInsured(int insuredId, CoverageProductCode? coverageProductCode = null)
        {
            // Loads the insured with its coverages and its policy; an unknown insuredId yields
            // null and, from the inner method, an empty list.
            var insuredEntity = _dbContextFactory.Get().Insureds.Where(i => i.InsuredId == insuredId).Include(i => i.InsuredCoverages.Select(ic => ic.Coverage)).Include(i => i.Policy).FirstOrDefault();

            return InnerRetrieveApplicableCoverageProduct(insuredEntity, coverageProductCode);
        }

        public virtual async Task<List<CoverageProduct>> RetrieveApplicableCoverageProductsForInsuredAsync(int insuredId, CoverageProductCode? coverageProductCode = null)
        {
            var insuredEntity = await _dbContextFactory.Get().Insureds.Where(i => i.InsuredId == insuredId).Include(i => i.InsuredCoverages.Select(x => x.Coverage)).Include(i => i.Policy).FirstOrDefaultAsync();

            return InnerRetrieveApplicableCoverageProduct(insuredEntity, coverageProductCode);
        }

        public virtual List<CoverageProduct> RetrieveApplicableCoverageProductsForInsured(Insured insuredEntity, CoverageProductCode? coverageProductCode = null)
        {
            return InnerRetrieveApplicableCoverageProduct(insuredEntity, coverageProductCode);
        }

        /// <summary>
        /// Same shape as the policy overload: the policy product is checked first, then the entity,
        /// and either one missing gives an empty list. The helper receives only the insured id, the
        /// optional product code filter and the policy product.
        /// </summary>
        protected virtual List<CoverageProduct> InnerRetrieveApplicableCoverageProduct(Insured insuredEntity, CoverageProductCode? coverageProductCode = null)
        {
            var policyProduct = InnerGetPolicyProduct();

            if (policyProduct == null)
            {
                return new List<CoverageProduct>();
            }

            var helper = _fendeVanKernel.Get<ICoverageProductHelper>();

            if (insuredEntity == null)
            {
                return new List<CoverageProduct>();
            }
                
            return helper.RetrieveApplicableCoverageProductsForInsured(insuredEntity.InsuredId, coverageProductCode, policyProduct);
        }

        public virtual List<CoverageLivesType> RetrieveApplicableCoverageLivesTypes(int coverageId, CoverageProductCode? coverageProductCode = null)
        {
            // Projects just the columns needed to rebuild the product identifier, plus the stored
            // lives type, so no full entity is loaded.
            var coverage = _dbContextFactory.Get().Coverages.Where(x => x.CoverageId == coverageId).Select(x => new
            {
                ProductCode = x.ProductCode,
                ShortName = x.ShortName,
                LevelTermPeriod = x.LevelTermPeriod,
                InitialGuaranteedPremiumPeriod = x.InitialGuaranteedPremiumPeriod,
                CoverageLivesType = x.CoverageLivesType
            }).FirstOrDefault();

            // Rebuilds the unique identifier from product code, short name, level term period and
            // initial guaranteed premium period, so it can be matched against the available
            // products.
            var coverageProductUniqueIdentifier = coverage.ProductCode.CoverageProductIdentifier(coverage.ShortName, coverage.LevelTermPeriod,
                coverage.InitialGuaranteedPremiumPeriod);

            return InnerRetrieveApplicableCoverageLivesTypes(coverageProductUniqueIdentifier, coverage.CoverageLivesType, coverageProductCode);
        }
        
        public virtual async Task<List<CoverageLivesType>> RetrieveApplicableCoverageLivesTypesAsync(int coverageId, CoverageProductCode? coverageProductCode = null)
        {
            var coverage = await _dbContextFactory.Get().Coverages.Where(x => x.CoverageId == coverageId).Select(x => new
            {
                ProductCode = x.ProductCode,
                ShortName = x.ShortName,
                LevelTermPeriod = x.LevelTermPeriod,
                InitialGuaranteedPremiumPeriod = x.InitialGuaranteedPremiumPeriod,
                CoverageLivesType = x.CoverageLivesType
            }).FirstOrDefaultAsync();

            var coverageProductUniqueIdentifier = coverage.ProductCode.CoverageProductIdentifier(coverage.ShortName, coverage.LevelTermPeriod,
                coverage.InitialGuaranteedPremiumPeriod);

            return InnerRetrieveApplicableCoverageLivesTypes(coverageProductUniqueIdentifier, coverage.CoverageLivesType, coverageProductCode);
        }

        /// <summary>
        /// Entity overload: the identifier and lives type come from the entity already in memory,
        /// so no query is run here.
        /// </summary>
        public virtual List<CoverageLivesType> RetrieveApplicableCoverageLivesTypes(Coverage coverageEntity, CoverageProductCode? coverageProductCode = null)
        {
            return InnerRetrieveApplicableCoverageLivesTypes(coverageEntity.CoverageProductIdentifier(), coverageEntity.CoverageLivesType, coverageProductCode);
        }

        /// <summary>
        /// Finds the available product matching the stored identifier and lives type, then asks the
        /// lives-types helper which lives types apply to that product's own lives type. A missing
        /// policy product or no matching product both give an empty list.
        /// </summary>
        public virtual List<CoverageLivesType> InnerRetrieveApplicableCoverageLivesTypes(string coverageProductUniqueIdentifier, CoverageLivesType coverageLivesType, CoverageProductCode? coverageProductCode = null)
        {
            var policyProduct = InnerGetPolicyProduct();

            if (policyProduct == null)
            {
                return new List<CoverageLivesType>();
            }

            var coverage = _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveAvailableCoverageProduct(coverageProductUniqueIdentifier, coverageProductCode, coverageLivesType, policyProduct);

            if (coverage == null)
            {
                return new List<CoverageLivesType>();
            }

            // The product's lives type is held as a type-code string in Attributes.tc and is
            // parsed to int, then cast to the enum. A non-numeric code makes int.Parse throw a
            // FormatException, and a number with no matching enum member is still cast without
            // error.
            return _applicableCoverageLivesTypesHelper.Retrieve((CoverageLivesType)int.Parse(coverage.LivesType.Attributes.tc));
        }

        /// <summary>
        /// Keeps only the policy product code and the coverage product's identifier string; the
        /// rest of the CoverageProduct is not carried into the info object.
        /// </summary>
        protected virtual CoverageProductInfo GetCoverageProductInfoFromCoverageProduct(CoverageProduct coverageProduct, string productCode)
        {
            return new CoverageProductInfo() { PolicyProductCode = productCode, CoverageProductIdentifier = coverageProduct.CoverageProductIdentifier() };
        }
    }
}

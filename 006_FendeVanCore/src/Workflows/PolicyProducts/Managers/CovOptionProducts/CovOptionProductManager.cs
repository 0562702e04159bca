using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;
using System.Linq;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts
{
    public class CovOptionProductManager : BaseProductManager, ICovOptionProductManager
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        /// <summary>
        /// Default constructor: the base class works out the policy product from the current
        /// information service.
        /// </summary>
        public CovOptionProductManager(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel) : base(currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }
        /// <summary>
        /// Fixes the policy product to the one given instead of the current one, so lookups can run
        /// against a chosen product.
        /// </summary>
        public CovOptionProductManager(PolicyProduct overridePolicyProduct, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel) : base(overridePolicyProduct)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        #region New COV Option Products

        /// <summary>
        /// Gets a list of all available cov option product info for policy product
        /// </summary>
        /// <param name="coverageProductCode">Optional filter for coverage product</param>
        public async Task<List<CovOptionProductInfo>> AllAvailableCovOptionProductInfosAsync(CoverageProductCode? coverageProductCode) => AllAvailableCovOptionProductInfos(coverageProductCode);

        /// <summary>
        /// Gets a list of all available cov option product info for policy product
        /// </summary>
        /// <param name="coverageProductCode">Optional filter for coverage product</param>
        public virtual List<CovOptionProductInfo> AllAvailableCovOptionProductInfos(CoverageProductCode? coverageProductCode)
        {
            // With no policy product for this manager there is nothing to offer, so an empty list
            // is returned and the helper is never resolved.
            if (InnerGetPolicyProduct() == null)
            {
                return new List<CovOptionProductInfo>();
            }
            // The helper is resolved from the kernel on each call instead of being injected, so
            // every call gets whatever instance the kernel binding provides.
            var covOptionProductHelper = _fendeVanKernel.Get<ICovOptionProductHelper>();
            // A null coverage product code leaves the result unfiltered, so every add-on for the
            // policy product is returned.
            return covOptionProductHelper.RetrieveAllAvailableCovOptionProducts<CovOptionProductInfo>(coverageProductCode);
        }

        #endregion

        /// <summary>
        /// Gets a list of all available cov option products for policy product
        /// </summary>
        /// <param name="coverageProductCode">Optional filter for coverage product</param>
        public async Task<List<CovOptionProduct>> AllAvailableCovOptionProductsAsync(CoverageProductCode? coverageProductCode) => AllAvailableCovOptionProducts(coverageProductCode);

        /// <summary>
        /// Gets a list of all available cov option products for policy product
        /// </summary>
        /// <param name="coverageProductCode">Optional filter for coverage product</param>
        public virtual List<CovOptionProduct> AllAvailableCovOptionProducts(CoverageProductCode? coverageProductCode)
        {
            // Same guard as for the info list: no policy product gives an empty list.
            if (InnerGetPolicyProduct() == null)
            {
                return new List<CovOptionProduct>();
            }
            var covOptionProductHelper = _fendeVanKernel.Get<ICovOptionProductHelper>();
            return covOptionProductHelper.RetrieveAllAvailableCovOptionProducts<CovOptionProduct>(coverageProductCode);
        }

        /// <summary>
        /// Gets a list of all available cov option products for policy product that are elected
        /// automatically (selection rule ElectionIsAutomatic)
        /// </summary>
        /// <param name="coverageProductCode">Optional filter for coverage product</param>
        public virtual List<CovOptionProduct> AllAvailableAutomaticCovOptionProducts(CoverageProductCode? coverageProductCode)
        {
            return AllAvailableCovOptionProducts(coverageProductCode)
                .Where(covOptionProduct => covOptionProduct.SelectionRule?.Attributes.tc == ((int)SelectionRule.ElectionIsAutomatic).ToString())
                .ToList();
        }

        /// <summary>
        /// Gets a list of available cov option products for a coverage product code
        /// </summary>
        /// <param name="coverageProductCode">Coverage Product code for which to find cov option products</param>
        public virtual List<CovOptionProduct> RetrieveApplicableCovOptionProductsForInsured(int insuredId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null)
        {
            // Loads the insured with its coverages and policy in one query; with no match
            // FirstOrDefault yields null, which the inner method turns into an empty list rather
            // than an error.
            var insuredEntity = _dbContextFactory.Get(SchemaName.Products).Insureds
                .Where(i => i.InsuredId == insuredId)
                .Include(i => i.InsuredCoverages.Select(x => x.Coverage))
                .Include(i => i.Policy)
                .FirstOrDefault();

            return InnerRetrieveApplicableCovOptionProductsForInsured(insuredEntity, coverageProductCode, covOptionProductUniqueIdentifier);
        }
        /// <summary>
        /// Same query as the sync overload but run with FirstOrDefaultAsync; the filtering after
        /// loading stays synchronous.
        /// </summary>
        public virtual async Task<List<CovOptionProduct>> RetrieveApplicableCovOptionProductsForInsuredAsync(int insuredId, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null)
        {
            var insuredEntity = await _dbContextFactory.Get(SchemaName.Products)
                .Insureds
                .Where(i => i.InsuredId == insuredId)
                .Include(i => i.InsuredCoverages.Select(x => x.Coverage))
                .Include(i => i.Policy)
                .FirstOrDefaultAsync();

            return InnerRetrieveApplicableCovOptionProductsForInsured(insuredEntity, coverageProductCode, covOptionProductUniqueIdentifier);
        }
        /// <summary>
        /// Gets a list of available cov option products for a coverage product code
        /// </summary>
        /// <param name="coverageProductCode">Coverage Product code for which to find cov option products</param>
        public virtual List<CovOptionProduct> RetrieveApplicableCovOptionProductsForInsured(Insured insuredEntity, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null)
        {
            return InnerRetrieveApplicableCovOptionProductsForInsured(insuredEntity, coverageProductCode, covOptionProductUniqueIdentifier);
        }
        /// <summary>
        /// Shared path for all insured lookups. An empty list comes back when there is no policy
        /// product or no insured, so callers never receive null.
        /// </summary>
        protected virtual List<CovOptionProduct> InnerRetrieveApplicableCovOptionProductsForInsured(Insured insuredEntity, CoverageProductCode? coverageProductCode = null, string covOptionProductUniqueIdentifier = null)
        {
            if (InnerGetPolicyProduct() == null)
            {
                return new List<CovOptionProduct>();
            }
            var covOptionProductHelper = _fendeVanKernel.Get<ICovOptionProductHelper>();
            // Only the insured's id goes to the helper, so an Insured passed in by the caller is
            // used for its id alone and its loaded navigation properties are not read here.
            return insuredEntity == null
                ? new List<CovOptionProduct>()
                : covOptionProductHelper.RetrieveApplicableCovOptionProductsForInsured(insuredEntity.InsuredId, coverageProductCode, covOptionProductUniqueIdentifier);
        }


        /// <summary>
        /// Checks to see if a cov option product is applicable for an insured
        /// </summary>
        public virtual bool IsCovOptionProductApplicableForInsured(int insuredId, string covOptionProductUniqueIdentifier, CoverageProductCode? coverageProductCode = null)
        {
            // True only when the helper returns at least one match; an unknown insured, a missing
            // policy product or no match all give false.
            return RetrieveApplicableCovOptionProductsForInsured(insuredId, coverageProductCode, covOptionProductUniqueIdentifier).Any();
        }
        /// <summary>
        /// Checks to see if a cov option product is applicable for an insured
        /// </summary>
        public virtual async Task<bool> IsCovOptionProductApplicableForInsuredAsync(int insuredId, string covOptionProductUniqueIdentifier, CoverageProductCode? coverageProductCode = null)
        {
            // The await must be wrapped in parentheses so that Any runs on the awaited list and
            // not on the task.
            return (await RetrieveApplicableCovOptionProductsForInsuredAsync(insuredId, coverageProductCode, covOptionProductUniqueIdentifier)).Any();
        }
        /// <summary>
        /// Checks to see if a cov option product is applicable for an insured
        /// </summary>
        public virtual bool IsCovOptionProductApplicableForInsured(Insured insuredEntity, string covOptionProductUniqueIdentifier, CoverageProductCode? coverageProductCode = null)
        {
            return RetrieveApplicableCovOptionProductsForInsured(insuredEntity, coverageProductCode, covOptionProductUniqueIdentifier).Any();
        }
    }
}

/*
 * Lists the underwriting class products available to a coverage. Each public entry point first
 * resolves the policy product through the base class and returns null when there is none.
 * Otherwise it hands a coverage entity to a shared inner method. That method resolves a coverage
 * product helper from the kernel and asks it for the coverage product matching the coverage's
 * identifier, product code and lives type. The two id-based overloads load the coverage from the
 * default schema before that step.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts
{
    public class UnderWritingClassProductManager : BaseProductManager, IUnderWritingClassProductManager
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public UnderWritingClassProductManager(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel)
            : base(currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Lets callers work against a given policy product without a current-information service,
        /// while still using the database and kernel for the lookups below.
        /// </summary>
        public UnderWritingClassProductManager(PolicyProduct overridePolicyProduct, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
            : base(overridePolicyProduct)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(int coverageId)
        {
            var policyProduct = InnerGetPolicyProduct();
            if (policyProduct != null)
            {
                // Eagerly loads the coverage with its insured coverages and their insured records.
                // FirstOrDefault yields null when no coverage has this id, and the inner method
                // reads its properties directly.
                var coverageEntity =
                    _dbContextFactory.Get(SchemaName.Default).Coverages.Where(c => c.CoverageId == coverageId)
                        .Include(c => c.InsuredCoverages.Select(ic => ic.Insured))
                        .FirstOrDefault();

                return InnerRetrieveAvailableUnderWritingClassProductForCoverageProduct(coverageEntity, policyProduct);
            }
            return null;
        }

        public async Task<IQueryable<UnderwritingClassProduct>> RetrieveAvailableUnderWritingClassProductForCoverageProductAsync(int coverageId)
        {
            var policyProduct = InnerGetPolicyProduct();
            if (policyProduct != null)
            {
                // Unlike the synchronous overload, this query also eager-loads the coverage's
                // policy.
                var coverageEntity = await
                     _dbContextFactory.Get(SchemaName.Default).Coverages.Where(c => c.CoverageId == coverageId)
                         .Include(c => c.InsuredCoverages.Select(ic => ic.Insured))
                         .Include(c => c.Policy)
                         .FirstOrDefaultAsync();

                return InnerRetrieveAvailableUnderWritingClassProductForCoverageProduct(coverageEntity, policyProduct);
            }
            return null;
        }

        public IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(Coverage coverageEntity)
        {
            var policyProduct = InnerGetPolicyProduct();
            // The coverage arrives already loaded, so this overload makes no database call of its
            // own.
            return policyProduct == null ? null : InnerRetrieveAvailableUnderWritingClassProductForCoverageProduct(coverageEntity, policyProduct);
        }

        private IQueryable<UnderwritingClassProduct> InnerRetrieveAvailableUnderWritingClassProductForCoverageProduct(Coverage coverageEntity, PolicyProduct policyProduct)
        {
            // The helper is taken from the kernel on every call rather than injected. Only the
            // matched coverage product's underwriting class list is returned, exposed as an
            // IQueryable so all three public methods share one return type.
            return _fendeVanKernel.Get<ICoverageProductHelper>()
                .RetrieveAvailableCoverageProduct(coverageEntity.CoverageProductIdentifier(), coverageEntity.ProductCode, coverageEntity.CoverageLivesType)
                .UnderwritingClassProductList.AsQueryable();
        }
    }
}

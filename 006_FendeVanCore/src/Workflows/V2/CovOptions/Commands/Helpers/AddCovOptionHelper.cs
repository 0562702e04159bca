/*
 * Creates cov option coverages in two forms. Create adds a coverage linked to one insured through
 * an InsuredCoverage row, plus a default transaction when one is registered for the product.
 * CreateParent adds a policy-level coverage with no insured link and no parent, once per policy
 * and product. Both check applicability first and return null without touching the database when
 * the option does not apply. Both then look up the product by parent product code and unique
 * identifier, save once and map the saved entity. A caller may pass its own database context to
 * share it; otherwise a new one is taken from the factory.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.CovOptions.Common;
using FendeVan.Core.Workflows.V2.CovOptions.Mappers;
using FendeVan.Core.Workflows.V2.CovOptions.Commands.Common;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Common;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Queries.Helpers;
using FendeVan.Core.Workflows.V2.Transactions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers
{
    [Bind(ServiceType = typeof(IAddCovOptionHelper))]
    public class AddCovOptionHelper : IAddCovOptionHelper
    {
        #region [ Properties ]

        private readonly IApplicableCovOptionProductsHelper _applicableCovOptionProductsHelper;
        private readonly IAvailableCovOptionProductsHelper _availableCovOptionProductsHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICovOptionMapper _covOptionMapper;

        #endregion
        #region [ Constructors ]

        public AddCovOptionHelper(IApplicableCovOptionProductsHelper applicableCovOptionProductsHelper, IAvailableCovOptionProductsHelper availableCovOptionProductsHelper, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, ICovOptionMapper covOptionMapper)
        {
            _applicableCovOptionProductsHelper = applicableCovOptionProductsHelper;
            _availableCovOptionProductsHelper = availableCovOptionProductsHelper;
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
            _covOptionMapper = covOptionMapper;
        }

        #endregion
        #region [ Methods ]

        /// <summary>
        /// Applicability is checked before a context is obtained, so a rejected request costs no
        /// database work. Mapping runs after the save, so values the database assigns on save can
        /// appear in the result.
        /// </summary>
        public async Task<CovOptionInformation> Create(CreateCovOptionRequest createCovOptionRequest, IFendeVanDbContext dbContext = null)
        {
            var isApplicable = await _applicableCovOptionProductsHelper.IsApplicableForInsured(createCovOptionRequest.InsuredId, createCovOptionRequest.UniqueIdentifier, createCovOptionRequest.ParentCoverageProductCode);

            if (!isApplicable)
            {
                return null;
            }

            // When the caller supplies a context, SaveChangesAsync below also saves any changes
            // already pending in it.
            dbContext = dbContext ?? _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan);

            var covOptionProduct = await _availableCovOptionProductsHelper.Get(createCovOptionRequest.ParentCoverageProductCode, createCovOptionRequest.UniqueIdentifier);

            // Product code, short name and both periods come from the product lookup, not from the
            // request. Lives type falls back to Single when the request leaves it null.
            var coverageEntity = new Coverage()
            {
                PolicyId = createCovOptionRequest.PolicyId,
                ProductCode = covOptionProduct.ProductCode,
                CoverageType = CoverageType.CovOption,
                CoverageLivesType = createCovOptionRequest.CoverageLivesType ?? CoverageLivesType.Single,
                ParentCoverageId = createCovOptionRequest.ParentCovOptionId,
                ShortName = covOptionProduct.ShortName,
                InitialGuaranteedPremiumPeriod = covOptionProduct.InitialGuaranteedPremiumPeriod,
                LevelTermPeriod = covOptionProduct.LevelTermPeriod,
                ParentCoverageProductProductCode = createCovOptionRequest.ParentCoverageProductCode
            };

            // The coverage is reached only through this row's Coverage navigation property, so
            // adding the InsuredCoverage adds the coverage with it. Insured type falls back to
            // Other.
            var insuredCoverage = new InsuredCoverage()
            {
                Coverage = coverageEntity,
                InsuredId = createCovOptionRequest.InsuredId,
                InsuredType = createCovOptionRequest.InsuredCovOptionRelationType ?? InsuredType.Other
            };

            dbContext.InsuredCoverages.Add(insuredCoverage);

            // The product code's text is the binding name. TryGet returns null when no helper is
            // bound under that name, so products without a default transaction skip this block.
            var defaultTransactionForCovOption = _fendeVanKernel.TryGet<IDefaultTransactionForCovOptionHelper>(covOptionProduct.ProductCode.ToString());

            if (defaultTransactionForCovOption != null)
            {
                // Uses the unique identifier of the looked-up product, not the one from the
                // request.
                var transaction = await defaultTransactionForCovOption.Get(createCovOptionRequest.ParentCoverageProductCode, covOptionProduct.UniqueIdentifier);
                if (transaction != null)
                {
                    // Linking by navigation property lets the transaction pick up the new
                    // coverage's key during the same save.
                    transaction.Coverage = coverageEntity;
                    dbContext.Transactions.Add(transaction);
                }
            }

            // One save writes the insured link, the coverage and any transaction together.
            await dbContext.SaveChangesAsync();
            return _covOptionMapper.MapToCovOptionInformation(coverageEntity);
        }

        /// <summary>
        /// Checks applicability against the policy rather than an insured. It creates no
        /// InsuredCoverage and no transaction, and it never sets ParentCoverageId.
        /// </summary>
        public async Task<CovOptionInformation> CreateParent(CreateParentCovOptionRequest createParentCovOptionRequest, IFendeVanDbContext dbContext = null)
        {
            var isApplicable = await _applicableCovOptionProductsHelper.IsApplicableForPolicy(createParentCovOptionRequest.PolicyId, createParentCovOptionRequest.UniqueIdentifier, createParentCovOptionRequest.ParentCoverageProductCode);

            if (!isApplicable)
            {
                return null;
            }

            dbContext = dbContext ?? _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan);

            var covOptionProduct = await _availableCovOptionProductsHelper.Get(createParentCovOptionRequest.ParentCoverageProductCode, createParentCovOptionRequest.UniqueIdentifier);

            // Returns null when the policy already has a coverage with this parent product code,
            // product code and short name that has no ParentCoverageId, so a repeat call does not
            // insert another parent coverage.
            if (await dbContext.Coverages.AnyAsync(x => x.ParentCoverageProductProductCode == createParentCovOptionRequest.ParentCoverageProductCode && x.PolicyId == createParentCovOptionRequest.PolicyId && x.ProductCode == covOptionProduct.ProductCode && x.ShortName == covOptionProduct.ShortName && x.ParentCoverageId == null))
            {
                return null;
            }

            // ParentCoverageId is left null here, which is what the duplicate check above matches
            // on.
            var coverageEntity = new Coverage()
            {
                PolicyId = createParentCovOptionRequest.PolicyId,
                ProductCode = covOptionProduct.ProductCode,
                CoverageType = CoverageType.CovOption,
                CoverageLivesType = createParentCovOptionRequest.CoverageLivesType ?? CoverageLivesType.Single,
                ShortName = covOptionProduct.ShortName,
                InitialGuaranteedPremiumPeriod = covOptionProduct.InitialGuaranteedPremiumPeriod,
                LevelTermPeriod = covOptionProduct.LevelTermPeriod,
                ParentCoverageProductProductCode = createParentCovOptionRequest.ParentCoverageProductCode
            };

            // Added to Coverages directly because no InsuredCoverage row carries it.
            dbContext.Coverages.Add(coverageEntity);

            await dbContext.SaveChangesAsync();
            return _covOptionMapper.MapToCovOptionInformation(coverageEntity);
        }

        #endregion
    }
}

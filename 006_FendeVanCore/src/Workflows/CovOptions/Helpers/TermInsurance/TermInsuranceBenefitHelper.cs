/*
 * Builds term insurance benefit summaries for the insureds of a policy, in matching synchronous
 * and asynchronous forms. For each eligible insured, the public list methods make two entries: one
 * for the insured's own term coverage, and one for an additional insured linked under that insured
 * as parent. Each entry starts with name and age eligibility. It then gains coverage details, a
 * maximum amount, term cov-option products and, for additional insureds, permanent ratings, but
 * only as far as the matching coverages exist. Each top-level call takes one product-schema
 * context and passes it to every private builder. Coverage and rating helpers are resolved from
 * the kernel when a step needs them.
 */
using FendeVan.Core.Engines.Illustration.Requests.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CovOptions.Common;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance
{
    /// <summary>
    /// Implements the term insurance benefit lookups; each public method opens its own
    /// product-schema context through the factory and does not keep it between calls.
    /// </summary>
    [Bind]
    public class TermInsuranceBenefitHelper : ITermInsuranceBenefitHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IAgeFromInsuredHelper _ageFromInsuredHelper;
        /// <summary>
        /// Used to resolve the coverage product, transaction amount and permanent rating helpers on
        /// demand inside the builder methods, rather than taking them through the constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public TermInsuranceBenefitHelper(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService,
            IAgeFromInsuredHelper ageFromInsuredHelper, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _ageFromInsuredHelper = ageFromInsuredHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Returns two entries per eligible insured, the insured's own entry followed by that
        /// insured's additional-insured entry, so three insureds give six items ordered own1,
        /// extra1, own2, extra2, own3, extra3.
        /// </summary>
        public async Task<List<TermInsuranceBenefitInformation>> GetTermInsurancesInformationsAsync(int policyId)
        {
            // One context serves the whole call and is handed to every builder, so all queries for
            // a policy run against the same context.
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Product);

            // Only the product code is used further on; it is copied into every
            // CoverageProductInfo the builders create.
            var policy = await dbContext.Policies
                .Where(p => p.PolicyId == policyId)
                .Select(x => new { x.PolicyId, x.PolicyProductCode })
                .FirstOrDefaultAsync();

            var termInsuranceBenefitInformations = new List<TermInsuranceBenefitInformation>();

            // The extension filter decides which of the policy's insureds get entries; an insured
            // it drops produces neither an own entry nor an additional-insured entry.
            var insuredIds = await dbContext.Insureds
                .Where(x => x.PolicyId == policyId)
                .FilterByAvailableInsuredsForTermInsuranceBenefit()
                .Select(x => x.InsuredId)
                .ToListAsync();

            // Builders run one after another with awaits, since they share one context.
            foreach (var insuredId in insuredIds)
            {
                // The own entry still holds name and availability even when the insured has no
                // term coverage.
                var termInsuranceBenefitInformation = await GetInformationFromInsuredAsync(insuredId, policy.PolicyProductCode, dbContext);
                // When no additional insured is linked to this insured, this entry holds only the
                // parent's name and availability.
                var additionalInsuredTermInsuranceBenefitInformation = await GetAdditionalInsuredInformationFromParentInsuredAsync(insuredId, policy.PolicyProductCode, dbContext);

                termInsuranceBenefitInformations.Add(termInsuranceBenefitInformation);
                termInsuranceBenefitInformations.Add(additionalInsuredTermInsuranceBenefitInformation);
            }

            return termInsuranceBenefitInformations;
        }

        /// <summary>
        /// Blocking counterpart of GetTermInsurancesInformationsAsync with the same
        /// two-entries-per-insured layout and ordering.
        /// </summary>
        public List<TermInsuranceBenefitInformation> GetTermInsurancesInformations(int policyId)
        {
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Product);

            var policy = dbContext.Policies
                .Where(p => p.PolicyId == policyId)
                .Select(x => new { x.PolicyId, x.PolicyProductCode })
                .FirstOrDefault();

            var termInsuranceBenefitInformations = new List<TermInsuranceBenefitInformation>();

            var insuredIds = dbContext.Insureds
                .Where(x => x.PolicyId == policyId)
                .FilterByAvailableInsuredsForTermInsuranceBenefit()
                .Select(x => x.InsuredId)
                .ToList();

            foreach (var insuredId in insuredIds)
            {
                var termInsuranceBenefitInformation = GetInformationFromInsured(insuredId, policy.PolicyProductCode, dbContext);
                var additionalInsuredTermInsuranceBenefitInformation = GetAdditionalInsuredInformationFromParentInsured(insuredId, policy.PolicyProductCode, dbContext);

                termInsuranceBenefitInformations.Add(termInsuranceBenefitInformation);
                termInsuranceBenefitInformations.Add(additionalInsuredTermInsuranceBenefitInformation);
            }

            return termInsuranceBenefitInformations;
        }

        /// <summary>
        /// Returns a single entry. A non-null parentInsuredId selects the additional-insured entry
        /// built from that parent, and insuredId is then not used; otherwise the insured's own
        /// entry is returned.
        /// </summary>
        public async Task<TermInsuranceBenefitInformation> GetTermInsuranceInformationsAsync(int policyId, int insuredId, int? parentInsuredId)
        {
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Product);

            var policy = await dbContext.Policies
                .Where(p => p.PolicyId == policyId)
                .Select(x => new { x.PolicyId, x.PolicyProductCode })
                .FirstOrDefaultAsync();

            if (parentInsuredId != null)
            {
                return await GetAdditionalInsuredInformationFromParentInsuredAsync(parentInsuredId.Value, policy.PolicyProductCode, dbContext);
            }

            return await GetInformationFromInsuredAsync(insuredId, policy.PolicyProductCode, dbContext);
        }

        /// <summary>
        /// Looks up the insured's Base coverage and returns the cov-option products of its
        /// available coverage product. Returns null when the insured has no Base coverage or when
        /// no product is found for it.
        /// </summary>
        public async Task<List<CovOptionProduct>> GetCovOptionProductsFromInsured(Insured insuredEntity)
        {
            // Uses a fresh context from the factory rather than one passed in.
            var coverage = await _dbContextFactory.Get(Core.Models.Constants.SchemaName.Product).InsuredCoverages
              .Where(x => x.Coverage.ProductCode == CoverageProductCode.Base && x.InsuredId == insuredEntity.InsuredId)
              .Select(x => x.Coverage)
              .FirstOrDefaultAsync();

            if (coverage == null)
            {
                return null;
            }

            var coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            // The product is matched by identifier, product code and lives type taken from the
            // stored coverage.
            var coverageProduct = coverageProductHelper.RetrieveAvailableCoverageProduct(coverage.CoverageProductIdentifier(), coverage.ProductCode, coverage.CoverageLivesType);

            return coverageProduct?.CovOptionProductList;
        }

        /// <summary>
        /// Same lookup as GetCovOptionProductsFromInsured, but keyed on the TermAdditionalInsured
        /// coverage instead of Base, with the same null results when coverage or product is
        /// missing.
        /// </summary>
        public async Task<List<CovOptionProduct>> GetCovOptionProductsFromAdditionalInsured(Insured insuredEntity)
        {
            var coverage = await _dbContextFactory.Get(Core.Models.Constants.SchemaName.Product).InsuredCoverages
                .Where(x => x.Coverage.ProductCode == CoverageProductCode.TermAdditionalInsured && x.InsuredId == insuredEntity.InsuredId)
                .Select(x => x.Coverage)
                .FirstOrDefaultAsync();

            if (coverage == null)
            {
                return null;
            }

            var coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            var coverageProduct = coverageProductHelper.RetrieveAvailableCoverageProduct(coverage.CoverageProductIdentifier(), coverage.ProductCode, coverage.CoverageLivesType);

            return coverageProduct?.CovOptionProductList;
        }

        /// <summary>
        /// Blocking builder for an insured's own entry. It finds the coverage through Coverages
        /// filtered on linked InsuredCoverages, while the async builder starts from
        /// InsuredCoverages.
        /// </summary>
        private TermInsuranceBenefitInformation GetInformationFromInsured(int insuredId, string policyProductCode, IFendeVanDbContext dbContext)
        {
            var termInsuranceBenefitInformation = new TermInsuranceBenefitInformation();

            var coverage = dbContext.Coverages
                .FirstOrDefault(x => x.ProductCode == CoverageProductCode.Term && x.InsuredCoverages.Any(y => y.InsuredId == insuredId));

            // The anonymous projection carries the entity plus the participant's names; it is
            // passed on as dynamic, so its members are resolved at runtime in
            // PopulateTermInsuranceBenefitInformation.
            var insuredEntityInfo = dbContext.Insureds
                .Where(x => x.InsuredId == insuredId)
                .Select(x => new { InsuredEntity = x, x.Participant.FirstName, x.Participant.LastName })
                .FirstOrDefault();

            // Identity and availability are filled before the coverage check, so an insured
            // without term coverage still appears in results.
            PopulateTermInsuranceBenefitInformation(termInsuranceBenefitInformation, insuredEntityInfo, insuredId);

            if (coverage == null)
            {
                return termInsuranceBenefitInformation;
            }

            // The maximum amount and cov-option list come from the Base coverage's product, not
            // from the term coverage itself.
            var baseCoverage = dbContext.InsuredCoverages
                .Where(x => x.InsuredId == insuredId && (x.Coverage.ProductCode == CoverageProductCode.Base))
                .Select(x => x.Coverage)
                .FirstOrDefault();

            var coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            var coverageProduct = coverageProductHelper.RetrieveAvailableCoverageProduct(baseCoverage.CoverageProductIdentifier(), baseCoverage.ProductCode, baseCoverage.CoverageLivesType);
            // A missing product counts as a zero ceiling.
            var coverageProductIssueAmount = coverageProduct?.MaxAmtOfBasePlusAddOns ?? 0;

            var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();
            var solvedAmountAdditionalBenefitInsuranceCoverage = coverageTransactionAmountHelper.RetrieveSolvedSync(baseCoverage.CoverageId);

            PopulateCoverageInformation(termInsuranceBenefitInformation, coverage);

            // Remaining room is the product ceiling minus the amount already solved on the Base
            // coverage, e.g. 500000 - 300000 = 200000. With no product found it is 0 - 300000 =
            // -300000.
            termInsuranceBenefitInformation.MaximumCoverageAmount = coverageProductIssueAmount - solvedAmountAdditionalBenefitInsuranceCoverage;

            PopulateCovOptionProductList(termInsuranceBenefitInformation, coverageProduct, policyProductCode);

            return termInsuranceBenefitInformation;
        }

        /// <summary>
        /// Async builder for an insured's own entry; the same steps and order as
        /// GetInformationFromInsured, using awaited queries and RetrieveSolved.
        /// </summary>
        private async Task<TermInsuranceBenefitInformation> GetInformationFromInsuredAsync(int insuredId, string policyProductCode, IFendeVanDbContext dbContext)
        {
            var termInsuranceBenefitInformation = new TermInsuranceBenefitInformation();

            var coverage = await dbContext.InsuredCoverages
              .Where(x => x.Coverage.ProductCode == CoverageProductCode.Term && x.InsuredId == insuredId)
              .Select(x => x.Coverage)
              .FirstOrDefaultAsync();

            var insuredEntityInfo = await dbContext.Insureds
                .Where(x => x.InsuredId == insuredId)
                .Select(x => new { InsuredEntity = x, x.Participant.FirstName, x.Participant.LastName })
                .FirstOrDefaultAsync();

            PopulateTermInsuranceBenefitInformation(termInsuranceBenefitInformation, insuredEntityInfo, insuredId);

            if (coverage == null)
            {
                return termInsuranceBenefitInformation;
            }

            // The Base coverage is read here only after a term coverage was found, so insureds
            // without term coverage skip all product and amount lookups.
            var baseCoverage = await dbContext.InsuredCoverages
              .Where(x => x.InsuredId == insuredId && x.Coverage.ProductCode == CoverageProductCode.Base)
              .Select(x => x.Coverage)
              .FirstOrDefaultAsync();

            var coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            var coverageProduct = coverageProductHelper.RetrieveAvailableCoverageProduct(baseCoverage.CoverageProductIdentifier(), baseCoverage.ProductCode, baseCoverage.CoverageLivesType);
            var coverageProductIssueAmount = coverageProduct?.MaxAmtOfBasePlusAddOns ?? 0;

            var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();
            var solvedAmountAdditionalBenefitInsuranceCoverage = await coverageTransactionAmountHelper.RetrieveSolved(baseCoverage.CoverageId);

            PopulateCoverageInformation(termInsuranceBenefitInformation, coverage);

            termInsuranceBenefitInformation.MaximumCoverageAmount = coverageProductIssueAmount - solvedAmountAdditionalBenefitInsuranceCoverage;

            PopulateCovOptionProductList(termInsuranceBenefitInformation, coverageProduct, policyProductCode);

            return termInsuranceBenefitInformation;
        }

        /// <summary>
        /// Sets InsuredId, names and IsAvailable on the entry. Availability requires the issue age
        /// to lie inside the configured base range, both ends included; with 18 and 65 as bounds,
        /// ages 18 and 65 qualify and 66 does not.
        /// </summary>
        private void PopulateTermInsuranceBenefitInformation(TermInsuranceBenefitInformation termInsuranceBenefitInformation, dynamic insuredEntityInfo, int insuredId)
        {
            var policyProductConfiguration = _currentInformationService.GetPolicyProductConfiguration();
            var minAge = (policyProductConfiguration.LimitConfiguration).MinBaseTermInsuranceBenefitAge;
            var maxAge = (policyProductConfiguration.LimitConfiguration).MaxBaseTermInsuranceBenefitAge;

            // The dynamic value must be cast back to Insured before it is handed to the age
            // helper.
            var age = _ageFromInsuredHelper.RetrieveIssueAgeFromInsured((Insured)insuredEntityInfo.InsuredEntity, _currentInformationService.GetAgeCalculationMethod());

            termInsuranceBenefitInformation.InsuredId = insuredId;
            termInsuranceBenefitInformation.FirstName = insuredEntityInfo.FirstName;
            termInsuranceBenefitInformation.LastName = insuredEntityInfo.LastName;
            termInsuranceBenefitInformation.IsAvailable = age >= minAge && age <= maxAge;
        }

        /// <summary>
        /// Parent variant: writes the id into ParentInsuredId instead of InsuredId. Availability
        /// checks only the minimum base age, so with a minimum of 18 any age from 18 up counts as
        /// available.
        /// </summary>
        private void PopulateTermInsuranceBenefitInformationForParentInsured(TermInsuranceBenefitInformation termInsuranceBenefitInformation, dynamic insuredEntityInfo, int insuredId)
        {
            var policyProductConfiguration = _currentInformationService.GetPolicyProductConfiguration();
            var minAge = policyProductConfiguration.LimitConfiguration.MinBaseTermInsuranceBenefitAge;

            var age = _ageFromInsuredHelper.RetrieveIssueAgeFromInsured((Insured)insuredEntityInfo.InsuredEntity, _currentInformationService.GetAgeCalculationMethod());

            termInsuranceBenefitInformation.ParentInsuredId = insuredId;
            termInsuranceBenefitInformation.FirstName = insuredEntityInfo.FirstName;
            termInsuranceBenefitInformation.LastName = insuredEntityInfo.LastName;
            termInsuranceBenefitInformation.IsAvailable = age >= minAge;
        }


        /// <summary>
        /// Copies coverage fields onto the entry. The amount is taken from the first transaction in
        /// the collection, or 0 when the coverage has none.
        /// </summary>
        private void PopulateCoverageInformation(TermInsuranceBenefitInformation termInsuranceBenefitInformation, Coverage coverage)
        {
            var transaction = coverage.Transactions.FirstOrDefault();

            termInsuranceBenefitInformation.CoverageId = coverage.CoverageId;
            termInsuranceBenefitInformation.CoverageAmount = transaction != null ? transaction.Amount : default(decimal);
            // The term id is composed from product code, short name, level term period and initial
            // guaranteed premium period of the coverage.
            termInsuranceBenefitInformation.TermId = CoverageProductExtension.CoverageProductIdentifier(coverage.ProductCode, coverage.ShortName, coverage.LevelTermPeriod, coverage.InitialGuaranteedPremiumPeriod);
            termInsuranceBenefitInformation.CoverageDuration = coverage.CoverageDuration;
            termInsuranceBenefitInformation.EarlyCoverageTermination = coverage.EarlyCoverageTermination;
            termInsuranceBenefitInformation.CoverageType = coverage.CoverageType;
        }

        /// <summary>
        /// Fills CoverageProducts only when a product with a non-empty cov-option list is given;
        /// otherwise the property is left as it was.
        /// </summary>
        private void PopulateCovOptionProductList(TermInsuranceBenefitInformation termInsuranceBenefitInformation, CoverageProduct applicableCoverageProduct, string policyProductCode)
        {
            if (applicableCoverageProduct != null && applicableCoverageProduct.CovOptionProductList.Any())
            {
                // Only cov-options whose product code is Term are kept, each tagged with the
                // policy product code.
                termInsuranceBenefitInformation.CoverageProducts = applicableCoverageProduct.CovOptionProductList
                    .Where(x => x.ProductCode == CoverageProductCode.Term)
                    .Select(cp => new CoverageProductInfo
                    {
                        PolicyProductCode = policyProductCode,
                        CoverageProductIdentifier = cp.CoverageProductIdentifier(),
                    }).ToList();
            }
        }

        /// <summary>
        /// Async builder for the additional-insured entry of the parent insured whose id is passed
        /// in. It stops at the first missing piece: the linked child, then the child's Term
        /// coverage, then its TermAdditionalInsured coverage. The entry keeps whatever fields were
        /// filled up to that point.
        /// </summary>
        private async Task<TermInsuranceBenefitInformation> GetAdditionalInsuredInformationFromParentInsuredAsync(int insuredId, string policyProductCode, IFendeVanDbContext dbContext)
        {
            var termInsuranceBenefitInformation = new TermInsuranceBenefitInformation();

            var insuredEntityInfo = await dbContext.Insureds
                .Where(x => x.InsuredId == insuredId)
                .Select(x => new { InsuredEntity = x, x.Participant.FirstName, x.Participant.LastName })
                .FirstOrDefaultAsync();

            // This is the same id as insuredId, since the row was read by that id; it becomes
            // ParentInsuredId on the entry.
            PopulateTermInsuranceBenefitInformationForParentInsured(termInsuranceBenefitInformation, insuredEntityInfo, insuredEntityInfo.InsuredEntity.InsuredId);


            // Takes the first child link whose child insured is of type Additional; any further
            // additional children of the same parent are not considered.
            var childInsuredEntity = await dbContext.InsuredRelations
                .Where(x => x.ParentInsuredId == insuredId && (x.ChildInsured.InsuredType == InsuredType.Additional))
                .Select(x => new { InsuredEntity = x.ChildInsured, x.ParentInsuredId })
                .FirstOrDefaultAsync();

            if (childInsuredEntity == null)
            {
                return termInsuranceBenefitInformation;
            }

            // The child's Term coverage supplies the coverage details shown on the entry.
            var termCoverage = await dbContext.InsuredCoverages
                .Where(x => x.Coverage.ProductCode == CoverageProductCode.Term && x.InsuredId == childInsuredEntity.InsuredEntity.InsuredId)
                .Select(x => x.Coverage)
                .FirstOrDefaultAsync();

            if (termCoverage == null)
            {
                return termInsuranceBenefitInformation;
            }

            // The TermAdditionalInsured coverage only decides the applicable product used for the
            // cov-option list.
            var coverage = await dbContext.InsuredCoverages
                .Where(x => x.Coverage.ProductCode == CoverageProductCode.TermAdditionalInsured && x.InsuredId == childInsuredEntity.InsuredEntity.InsuredId)
                .Select(x => x.Coverage)
                .FirstOrDefaultAsync();

            // Child identity is set before the last coverage check, so an entry whose child has
            // term coverage but no TermAdditionalInsured coverage still carries the child's id and
            // entity.
            termInsuranceBenefitInformation.InsuredId = childInsuredEntity.InsuredEntity.InsuredId;
            termInsuranceBenefitInformation.Insured = childInsuredEntity.InsuredEntity;

            if (coverage == null)
            {
                return termInsuranceBenefitInformation;
            }

            var coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            // Here the product is looked up by coverage id as the applicable one, unlike the
            // own-entry builders, which look up an available product from the Base coverage's
            // fields.
            var coverageProduct = coverageProductHelper.RetrieveApplicableCoverageProduct(coverage.CoverageId);

            PopulateCoverageInformation(termInsuranceBenefitInformation, termCoverage);

            PopulateCovOptionProductList(termInsuranceBenefitInformation, coverageProduct, policyProductCode);

            var permanentRatingHelper = _fendeVanKernel.Get<IGetPermanentRatingsHelper>();
            // Ratings are requested for the Base product code with uninsurable ratings excluded,
            // and they do not depend on the insured or coverage.
            var permanentRatings = await permanentRatingHelper.GetPermanentRatingsAsync(new PermanentRatingsInformation { IncludeUninsurable = false }, CoverageProductCode.Base);

            termInsuranceBenefitInformation.PermanentRatings = permanentRatings;

            return termInsuranceBenefitInformation;
        }

        /// <summary>
        /// Blocking counterpart of GetAdditionalInsuredInformationFromParentInsuredAsync with the
        /// same early returns and order of steps.
        /// </summary>
        private TermInsuranceBenefitInformation GetAdditionalInsuredInformationFromParentInsured(int insuredId, string policyProductCode, IFendeVanDbContext dbContext)
        {
            var termInsuranceBenefitInformation = new TermInsuranceBenefitInformation();

            var insuredEntityInfo = dbContext.Insureds
                .Where(x => x.InsuredId == insuredId)
                .Select(x => new { InsuredEntity = x, x.Participant.FirstName, x.Participant.LastName })
                .FirstOrDefault();

            PopulateTermInsuranceBenefitInformationForParentInsured(termInsuranceBenefitInformation, insuredEntityInfo, insuredEntityInfo.InsuredEntity.InsuredId);

            var childInsuredEntity = dbContext.InsuredRelations
                .Where(x => x.ParentInsuredId == insuredId && (x.ChildInsured.InsuredType == InsuredType.Additional))
                .Select(x => new { InsuredEntity = x.ChildInsured, x.ParentInsuredId })
                .FirstOrDefault();

            if (childInsuredEntity == null)
            {
                return termInsuranceBenefitInformation;
            }

            var termCoverage = dbContext.InsuredCoverages
                .Where(x => x.Coverage.ProductCode == CoverageProductCode.Term && x.InsuredId == childInsuredEntity.InsuredEntity.InsuredId)
                .Select(x => x.Coverage)
                .FirstOrDefault();

            if (termCoverage == null)
            {
                return termInsuranceBenefitInformation;
            }

            var coverage = dbContext.InsuredCoverages
                .Where(x => x.Coverage.ProductCode == CoverageProductCode.TermAdditionalInsured && x.InsuredId == childInsuredEntity.InsuredEntity.InsuredId)
                .Select(x => x.Coverage)
                .FirstOrDefault();

            termInsuranceBenefitInformation.InsuredId = childInsuredEntity.InsuredEntity.InsuredId;
            termInsuranceBenefitInformation.Insured = childInsuredEntity.InsuredEntity;

            if (coverage == null)
            {
                return termInsuranceBenefitInformation;
            }

            var coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            var coverageProduct = coverageProductHelper.RetrieveApplicableCoverageProduct(coverage.CoverageId);

            PopulateCoverageInformation(termInsuranceBenefitInformation, termCoverage);

            PopulateCovOptionProductList(termInsuranceBenefitInformation, coverageProduct, policyProductCode);

            var permanentRatingHelper = _fendeVanKernel.Get<IGetPermanentRatingsHelper>();
            // Unlike the async builder, this passes a default PermanentRatingsInformation without
            // setting IncludeUninsurable.
            var permanentRatings = permanentRatingHelper.GetPermanentRatings(new PermanentRatingsInformation(), CoverageProductCode.Base);

            termInsuranceBenefitInformation.PermanentRatings = permanentRatings;

            return termInsuranceBenefitInformation;
        }
    }
}

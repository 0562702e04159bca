/*
 * Builds the optional-benefit (coverage option) view of one policy: the eligible insureds, the
 * coverage option products that apply to it, and one entry per available product with its existing
 * coverages and matching insureds. The policy is loaded with its insureds and coverages from the
 * Insurance schema. The available Base products are filtered by product code, then checked against
 * the per-insured applicable products from IGetApplicableOptionalBenefitsHelper. Child coverages
 * of each product are mapped through IMapCoverageToInsuredOptionalBenefitHelper using the same db
 * context that loaded the policy. Product details and the policy product come from
 * ICurrentInformationService, and the product list is only built when that service reports current
 * information.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Extensions;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;
using FendeVan.Core.Workflows.CovOptions.Queries;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class GetOptionalBenefitsHelper : IGetOptionalBenefitsHelper
    {
        private readonly IGetApplicableOptionalBenefitsHelper _getApplicableOptionalBenefitsHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly ICovOptionProductManager _covOptionProductManager;
        private readonly IMapCoverageToInsuredOptionalBenefitHelper _mapCoverageToInsuredOptionalBenefitHelper;
        /// <summary>
        /// Used only to resolve ILifeTimeHelper on demand with TryGet, so a missing binding is
        /// allowed rather than being a constructor dependency.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public GetOptionalBenefitsHelper(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService, ICovOptionProductManager covOptionProductManager,
            IGetApplicableOptionalBenefitsHelper getApplicableOptionalBenefitsHelper,
            IMapCoverageToInsuredOptionalBenefitHelper mapCoverageToInsuredOptionalBenefitHelper,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _covOptionProductManager = covOptionProductManager;
            _getApplicableOptionalBenefitsHelper = getApplicableOptionalBenefitsHelper;
            _mapCoverageToInsuredOptionalBenefitHelper = mapCoverageToInsuredOptionalBenefitHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Passes empty exclude and include lists to the full overload, so the filtering there runs
        /// with no product codes supplied.
        /// </summary>
        public async Task<Information.OptionalBenefitsInformation> GetOptionalBenefits(int policyId, string optionalBenefitUniqueIdentifier)
        {
            return await GetOptionalBenefits(policyId, optionalBenefitUniqueIdentifier,
                new List<CoverageProductCode>(),
                new List<CoverageProductCode>());
        }

        public async Task<Information.OptionalBenefitsInformation> GetOptionalBenefits(int policyId, string optionalBenefitUniqueIdentifier,
            List<CoverageProductCode> excludedAvailableProductCodes,
            List<CoverageProductCode> includedAvailableProductCodes)
        {
            // This context is kept for the whole call and is also handed to the coverage mapper
            // for each child coverage.
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Insurance);
            Policy policy = await dbContext.Policies
                .Where(p => p.PolicyId == policyId).Include(x => x.Insureds).Include(x => x.Coverages).FirstOrDefaultAsync();

            // Only insureds that pass the cov-options availability filter are listed, ordered by
            // ascending InsuredId; the later uninsurable check still looks at every insured on the
            // policy.
            List<InsuredInformation> insureds = policy.Insureds
                .AsQueryable()
                .FilterByAvailableInsuredsForCovOptions()
                .OrderedByInsuredIdAsc()
                .Select(MapInsuredToInsuredInformation)
                .ToList();

            // Without current information there is no policy product to build product infos from,
            // so only the insured list is returned and the other result lists stay unset.
            if (_currentInformationService.HasCurrentInformation() == false)
            {
                return new Information.OptionalBenefitsInformation()
                {
                    Insureds = insureds
                };
            }

            List<Queries.OptionalBenefitsInformation> optionalBenefitsInformations = new List<Queries.OptionalBenefitsInformation>();
            List<CovOptionProduct> applicableCovOptionProducts = new List<CovOptionProduct>();
            // False as soon as one insured has a rating with PermTableRating of 10000 or more. For
            // example, insureds rated 5000 and unrated give true, but adding one rated 12500 gives
            // false.
            bool hasNoUninsurableInsured = policy.Insureds.All(i => !i.InsuredHasRating || i.PermTableRating < 10000);

            List<CovOptionProduct> availableCovOptionProducts =
                _covOptionProductManager.AllAvailableCovOptionProducts(CoverageProductCode.Base);

            // Excluded product codes are removed first, and the include filter is then applied to
            // what remains.
            List<CovOptionProductInfo> availableCovOptionProductInfos =
                GetCovOptionProductInfos(availableCovOptionProducts)
                    .ExcludeAllByProductCode(excludedAvailableProductCodes)
                    .IncludeOnlyByProductCode(includedAvailableProductCodes);

            // Both root coverages (no parent) and child coverages (with a parent) are kept here
            // and are split per product code in the loop.
            List<Coverage> covOptions =
                policy.Coverages.Where(c => c.CoverageType == CoverageType.CovOption).ToList();

            Dictionary<Insured, List<CovOptionProduct>> applicablesOptionalBenefitProducts =
                await _getApplicableOptionalBenefitsHelper.GetGroupedByInsuredAsync(new GetApplicableOptionalBenefitsInformation()
                {
                    PolicyId = policyId,
                    CoverageProductCode = CoverageProductCode.Base,
                    OptionalBenefitUniqueIdentifier = optionalBenefitUniqueIdentifier
                });

            // Null when no ILifeTimeHelper is bound, in which case the result is marked as not
            // lifetime without any lookup.
            var lifeTimeHelper = _fendeVanKernel.TryGet<ILifeTimeHelper>();

            // Computed once for the policy and copied onto every product entry below.
            bool isLifeTime = lifeTimeHelper != null && await lifeTimeHelper.IsLifeTime(policyId);

            foreach (CovOptionProductInfo covOptionProduct in availableCovOptionProductInfos)
            {
                CoverageProductCode productCode = covOptionProduct.ProductCode;

                // Only the first parentless coverage for the product code supplies CoverageId; it
                // is null when the policy has none.
                Coverage rootCovOption = covOptions
                    .FirstOrDefault(
                        c => c.ProductCode == productCode && c.ParentCoverageId == null);

                IEnumerable<Coverage> childCovOptions =
                    covOptions.Where(
                        c => c.ProductCode == productCode && c.ParentCoverageId != null);

                List<InsuredOptionalBenefit> insuredOptionalBenefits = new List<InsuredOptionalBenefit>();
                // Children are mapped one at a time, awaiting each before the next, because they
                // share the single db context.
                foreach (Coverage childCovOption in childCovOptions)
                {
                    insuredOptionalBenefits.Add(await _mapCoverageToInsuredOptionalBenefitHelper.Map(childCovOption, dbContext));
                }

                // Matches on the full product identifier, not just the product code, against every
                // insured's applicable list.
                bool isApplicable =
                    applicablesOptionalBenefitProducts.Any(
                        c => c.Value.Any(cop => covOptionProduct.CovOptionProductIdentifier == cop.CovOptionProductIdentifier()));

                if (isApplicable)
                {
                    // Adds the available product with the same identifier, taken from the
                    // unfiltered available list.
                    applicableCovOptionProducts
                        .Add(availableCovOptionProducts
                            .FirstOrDefault(x => covOptionProduct.CovOptionProductIdentifier == x.CovOptionProductIdentifier()));
                }

                // Unlike applicability, insureds are matched by product code alone. They are
                // combined with the insured on the first InsuredCoverage of each existing child
                // coverage, and sorted by InsuredId.
                IOrderedEnumerable<Insured> optionalBenefitInsureds =
                    applicablesOptionalBenefitProducts.Where(
                            i => i.Value.Any(cop => cop.ProductCode == covOptionProduct.ProductCode))
                        .Select(i => i.Key)
                        .Union(
                            childCovOptions.Select(c => c.InsuredCoverages.First().Insured)).Distinct()
                        .OrderBy(i => i.InsuredId);

                // IsApplicable is also forced to false for ChildrensLevelTermRider when any
                // insured is at or above the 10000 rating threshold; every other product code
                // keeps the identifier-based result.
                optionalBenefitsInformations.Add(
                    new Queries.OptionalBenefitsInformation()
                    {
                        UniqueIdentifier = covOptionProduct.CovOptionProductIdentifier,
                        ProductCode = covOptionProduct.ProductCode,
                        IsApplicable = isApplicable && (hasNoUninsurableInsured || covOptionProduct.ProductCode != CoverageProductCode.ChildrensLevelTermRider),
                        CoverageId = rootCovOption?.CoverageId,
                        Insureds = optionalBenefitInsureds.Select(MapInsuredToInsuredInformation).ToList(),
                        InsuredOptionalBenefits = insuredOptionalBenefits,
                        IsLifeTime = isLifeTime
                    });
            }

            // ApplicableOptionalBenefits holds one product per applicable entry, in the order of
            // the filtered available products.
            return new Information.OptionalBenefitsInformation()
            {
                Insureds = insureds,
                ApplicableOptionalBenefits = applicableCovOptionProducts,
                OptionalBenefits = optionalBenefitsInformations
            };
        }

        /// <summary>
        /// Reads names from the insured's Participant, so the participant must be present on every
        /// insured passed in.
        /// </summary>
        private InsuredInformation MapInsuredToInsuredInformation(Insured insured)
        {
            return new InsuredInformation()
            {
                InsuredId = insured.InsuredId,
                FirstName = insured.Participant.FirstName,
                LastName = insured.Participant.LastName
            };
        }

        /// <summary>
        /// InsuredId comes from the first insured coverage whose InsuredType is Other, or 0 when
        /// there is none. Amount is taken from the first transaction, or null when there are no
        /// transactions.
        /// </summary>
        private InsuredOptionalBenefit MapCoverageToInsuredOptionalBenefit(Coverage coverage)
        {
            return new InsuredOptionalBenefit()
            {
                CoverageId = coverage.CoverageId,
                OptionalBenefitUniqueIdentifier = coverage.ShortName,
                ProductCode = coverage.ProductCode,
                InsuredId = coverage.InsuredCoverages.FirstOrDefault(ic => ic.InsuredType == InsuredType.Other)?.InsuredId ?? 0,
                Amount = coverage.Transactions.FirstOrDefault()?.Amount,
                Rating = coverage.PermTableRating
            };
        }

        /// <summary>
        /// Every info carries the same policy product code, read once from the current information,
        /// alongside each product's identifier, short name and product code.
        /// </summary>
        private List<CovOptionProductInfo> GetCovOptionProductInfos(List<CovOptionProduct> covOptionProducts)
        {
            PolicyProduct policyProduct = _currentInformationService.GetPolicyProduct();

            return covOptionProducts
                .Select(cop => new CovOptionProductInfo()
                {
                    PolicyProductCode = policyProduct.ProductCode,
                    CovOptionProductIdentifier = cop.CovOptionProductIdentifier(),
                    ShortName = cop.ShortName,
                    ProductCode = cop.ProductCode
                })
                .ToList();
        }
    }
}

/*
 * Checks whether an existing coverage fits a target policy product and, when it does not, resets
 * it to that product's configured defaults. ValidCoverageForProduct loads the product by code
 * through the mediator, renames the coverage to its counterpart in that product, then defers to
 * the coverage product manager. AdjustCoverageForProduct instead filters the product's own
 * coverage product list by coverage identity, issue state, lives type and each insured. When
 * nothing survives that filter, it overwrites the first transaction amount from configuration.
 * Both methods return true when the coverage was already acceptable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    [Bind]
    public class ProductChangeCoverageHelper : IProductChangeCoverageHelper
    {
        private readonly IMediator _mediator;

        private readonly ICoverageProductManager _coverageProductManager;

        private readonly IFendeVanKernel _fendeVanKernel;

        public ProductChangeCoverageHelper(IMediator mediator, ICoverageProductManager coverageProductManager, IFendeVanKernel fendeVanKernel)
        {
            _mediator = mediator;
            _coverageProductManager = coverageProductManager;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Mutates the coverage: its ShortName is replaced before the check, so the caller sees the
        /// new product's name even when the result is false.
        /// </summary>
        public async Task<bool> ValidCoverageForProduct(Coverage coverage, string newProductCode)
        {
            var policyProductResponse = await _mediator.RequestAsync<PolicyProduct>(new PolicyProductQuery { PolicyProductCode = newProductCode });
            var newPolicyProduct = policyProductResponse.Data;
            // The rename comes first so the manager's lookup sees the name used in the new
            // product; if no counterpart matches, the old name is kept.
            coverage.ShortName = RetrieveNewCoverageNameFromProductCode(coverage, newPolicyProduct);
            return _coverageProductManager.RetrieveApplicableCoverageProduct(coverage) != null;
        }

        /// <summary>
        /// Returns true and leaves the coverage untouched when a matching coverage product exists;
        /// otherwise it resets the amount and returns false, signalling that a change was made.
        /// </summary>
        public bool AdjustCoverageForProduct(Coverage coverage, PolicyProduct policyProduct)
        {
            if (IsCoverageValidForProduct(coverage, policyProduct))
            {
                return true;
            }
            CoverageConfiguration coverageConfiguration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration
                .CoverageConfiguration;
            // Only the first transaction is overwritten, with the first case transaction amount
            // from the product's coverage configuration; First throws if either list is empty.
            coverage.Transactions.First().Amount = coverageConfiguration.CaseTransactions.First().Amount;
            return false;
        }

        private bool IsCoverageValidForProduct(Coverage coverage, PolicyProduct policyProduct)
        {
            return RetrieveApplicableCoverageProduct(coverage, policyProduct) != null;
        }

        private CoverageProduct RetrieveApplicableCoverageProduct(
            Coverage coverageEntity,
            PolicyProduct policyProduct)
        {
            // The policy's issue state serves as the jurisdiction for filtering coverage products.
            string jurisdiction = coverageEntity.Policy.IssueStateCode;
            return FilterByCoverageInformation(policyProduct.LifeProduct.CoverageProductList, coverageEntity,
                jurisdiction, policyProduct).FirstOrDefault();
        }

        private List<CoverageProduct> FilterByCoverageInformation(List<CoverageProduct> list, Coverage coverageEntity,
            string jurisdiction, PolicyProduct policyProduct)
        {
            // The filter helper is resolved from the kernel on each call.
            ICoverageProductFilterHelper coverageProductFilterHelper = _fendeVanKernel.Get<ICoverageProductFilterHelper>();
            // Face amount comes from the first transaction of this coverage whose type is
            // FaceAmount and subtype FaceAmountSpecified; with no such transaction it is the
            // default value of Amount.
            decimal? faceAmount = coverageEntity.Transactions.Where(ct => ct.CoverageId == coverageEntity.CoverageId
                                                                          && ct.TransactionType == TransactionType.FaceAmount
                                                                          && ct.SubType == TransactionSubType.FaceAmountSpecified)
                .Select(x => x.Amount)
                .FirstOrDefault();
            IQueryable<CoverageProduct> queryable = list.AsQueryable();
            queryable =
                queryable.FilterByCoverageUniqueIdentifier(coverageEntity);
            queryable = queryable.FilterByJurisdiction(jurisdiction);
            queryable = queryable.FilterByLivesType(coverageEntity.CoverageLivesType);
            // Only insured links that belong to this coverage are used.
            List<int> insuredIds = coverageEntity.InsuredCoverages.Where(x => x.CoverageId == coverageEntity.CoverageId)
                .Select(ic => ic.InsuredId)
                .ToList();
            List<CoverageProduct> filteredList = queryable.ToList();
            // Each insured narrows the result left by the previous one, so a product survives only
            // if it passes for every insured; two insured ids run the helper twice in turn. With
            // no insured ids, the list after the queryable filters is returned unchanged.
            filteredList = insuredIds.Aggregate(filteredList,
                (current, insuredId) =>
                    coverageProductFilterHelper.FilterByInsuredInformation(current, insuredId, faceAmount, policyProduct));
            return filteredList;
        }

        /// <summary>
        /// Matches on product code, guarantee period and level term period, and requires that
        /// whether the upper-cased short name contains RPB agrees with the coverage's
        /// RenewalProtectionBenefit flag; a flag of true matches only names containing RPB in any
        /// letter case.
        /// </summary>
        private string RetrieveNewCoverageNameFromProductCode(Coverage coverage, PolicyProduct newPolicyProduct)
        {
            var coverageProduct = newPolicyProduct.LifeProduct.CoverageProductList.FirstOrDefault(c =>
                c.ProductCode == coverage.ProductCode &&
                c.GuarInitRenewYrs == coverage.InitialGuaranteedPremiumPeriod &&
                c.InitialPremRenewYrs == coverage.LevelTermPeriod &&
                c.ShortName.ToUpperInvariant().Contains("RPB") == coverage.RenewalProtectionBenefit);

            if (coverageProduct == null)
            {
                return coverage.ShortName;
            }
            return coverageProduct.ShortName;
        }

    }
}

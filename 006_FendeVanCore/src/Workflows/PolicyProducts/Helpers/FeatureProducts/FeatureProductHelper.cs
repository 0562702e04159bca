/*
 * Reads the feature products of a policy product's annuity product. The policy product is passed
 * in or taken from the current information service. The products are narrowed to one mapping code,
 * which defaults to Annuity, through IFeatureProductFilterHelper resolved from the kernel. The
 * applicable method builds on the all-available list, so its result is also one product per
 * feature code in Sequence order. It then keeps only those matching the annuity's plan type and
 * issue state.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using System.Linq.Expressions;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureProducts
{
    [Bind]
    public class FeatureProductHelper : IFeatureProductHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;

        public FeatureProductHelper(ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel)
        {
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
        }

        public List<FeatureProduct> RetrieveAllAvailableFeatureProducts(FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity, PolicyProduct inputPolicyProduct = null)
        {
            var policyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            // The list is copied so the filter helper receives a List rather than the product's
            // own collection.
            var list = policyProduct.AnnuityProduct.FeatureProductList.ToList();

            var filterHelper = _fendeVanKernel.Get<IFeatureProductFilterHelper>();

            return filterHelper.FilterByFeatureMappingCode(list, featureMappingCode);
        }

        public List<FeatureProduct> RetrieveApplicableFeatureProductsForAnnuity(Annuity annuityEntity, FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity, PolicyProduct inputPolicyProduct = null)
        {
            // A null annuity returns an empty list before any policy product is read.
            if (annuityEntity == null)
                return new List<FeatureProduct>();

            var policyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            // The already resolved policy product is passed on, so both steps read the same
            // product instead of consulting the information service twice.
            var list = RetrieveAllAvailableFeatureProducts(featureMappingCode, policyProduct);

            var filterHelper = _fendeVanKernel.Get<IFeatureProductFilterHelper>();

            // The jurisdiction filter uses the issue state code of the annuity's policy.
            var jurisdiction = annuityEntity.Policy.IssueStateCode;

            return filterHelper.FilterByAnnuityInformation(list, annuityEntity, jurisdiction);
        }
    }
}

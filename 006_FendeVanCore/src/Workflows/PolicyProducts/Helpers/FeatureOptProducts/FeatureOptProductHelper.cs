/*
 * Gathers feature option products from a policy product's annuity features. The policy product is
 * either passed in or taken from the current information service. One method lists every distinct
 * option across all features. The other takes only the options of the feature product chosen for a
 * given annuity and transaction type, and then narrows them by plan type and issue state through
 * IFeatureOptProductFilterHelper, which is resolved from the kernel.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using System.Linq.Dynamic;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureOptProducts
{
    [Bind]
    public class FeatureOptProductHelper : IFeatureOptProductHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;

        public FeatureOptProductHelper(ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel)
        {
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
        }

        public List<FeatureOptProduct> RetrieveAllAvailableFeatureOptProducts(PolicyProduct inputPolicyProduct = null)
        {
            var policyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            // Options from every feature product are flattened, and duplicates by ProductCode
            // collapse to the first one met. If two features both offer code X, only the X from
            // the earlier feature is returned.
            return policyProduct.AnnuityProduct.FeatureProductList
                .SelectMany(x => x.FeatureOptProductList)
                .GroupBy(x => x.ProductCode)
                .Select(x => x.First())
                .ToList();
        }

        public List<FeatureOptProduct> RetrieveApplicableFeatureOptProductsForAnnuity(Annuity annuityEntity, TransactionType transactionType, PolicyProduct inputPolicyProduct = null)
        {
            // A null annuity returns an empty list before any policy product is read.
            if (annuityEntity == null)
                return new List<FeatureOptProduct>();

            var policyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();

            // Only the options of the single feature product returned for this annuity and
            // transaction type are used, and they are not de-duplicated by ProductCode.
            var list = policyProduct.RetrieveApplicableFeatureProduct(annuityEntity, transactionType).FeatureOptProductList;

            var filterHelper = _fendeVanKernel.Get<IFeatureOptProductFilterHelper>();

            // The jurisdiction filter uses the issue state code of the annuity's policy.
            var jurisdiction = annuityEntity.Policy.IssueStateCode;

            return filterHelper.FilterByAnnuityInformation(list, annuityEntity, jurisdiction);
        }       
    }
}

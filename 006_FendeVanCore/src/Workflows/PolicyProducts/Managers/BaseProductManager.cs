/*
 * Supplies derived product managers with the policy product they work on. The product comes either
 * from a current-information service or from a fixed product given at construction, and each
 * constructor sets only one of the two fields.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers
{
    public class BaseProductManager
    {
        protected readonly ICurrentInformationService CurrentInformationService;
        protected readonly PolicyProduct OverridePolicyProduct;

        public BaseProductManager(ICurrentInformationService currentInformationService)
        {
            CurrentInformationService = currentInformationService;
        }

        public BaseProductManager(PolicyProduct overridePolicyProduct)
        {
            OverridePolicyProduct = overridePolicyProduct;
        }

        protected PolicyProduct InnerGetPolicyProduct()
        {
            // The service wins whenever it was injected. Only a manager built with the override
            // constructor falls back to the fixed product, which may itself be null.
            return CurrentInformationService == null ? OverridePolicyProduct : CurrentInformationService.GetPolicyProduct();
        }
    }
}

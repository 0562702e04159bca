/*
 * Resolves a policy product for a code and jurisdiction, taking its version from the product
 * permissions in force for a permission mode. It also reports the maturity age of a coverage
 * product. When no mode is passed, the permission mode helper supplies one. The prioritized
 * permissions are then searched for a matching product guid before the repository is queried.
 */
using FendeVan.Core.Helpers.PermissionModeHelper;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using System.Linq;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    [Bind]
    public class PolicyProductHelper : IPolicyProductHelper
    {
        private readonly IProductPermissionsQueryHelper _productPermissionsQueryHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IPolicyProductsRepository _policyProductsRepository;
        private readonly IPermissionModeHelper _permissionModeHelper;

        public PolicyProductHelper(IPolicyProductsRepository policyProductsRepository,
            IProductPermissionsQueryHelper productPermissionsQueryHelper,
            IFendeVanKernel fendeVanKernel, IPermissionModeHelper permissionModeHelper)
        {
            _policyProductsRepository = policyProductsRepository;
            _productPermissionsQueryHelper = productPermissionsQueryHelper;
            _fendeVanKernel = fendeVanKernel;
            _permissionModeHelper = permissionModeHelper;
        }

        public virtual PolicyProduct GetPolicyProduct(string policyProductCode, string jurisdictionCode, int? productPermissionMode = null)
        {
            // This stays empty when no permission matches, and the empty version is then what
            // FindBy receives.
            string policyProductVersion = string.Empty;

            if (productPermissionMode == null)
            {
                productPermissionMode = _permissionModeHelper.GetPermissionMode();
            }

            var productPermissions = _productPermissionsQueryHelper.GetProductPermissionsInformationByPriority(productPermissionMode);
            // The first match wins, so when several permissions share the guid, the order from the
            // priority query decides which version is used.
            if (productPermissions.Any(pp => pp.ProductGuid == policyProductCode))
            {
                policyProductVersion = productPermissions.First(pp => pp.ProductGuid == policyProductCode).ProductVersionCode;
            }

            return _policyProductsRepository.PolicyProducts.FindBy(policyProductCode, policyProductVersion, jurisdictionCode);
        }

        public int GetProductMaturityAge(CoverageProductCode? coverageProductCode = CoverageProductCode.Base)
        {
            // The coverage helper is resolved from the kernel on each call. The age comes from the
            // first product returned for the code, which defaults to Base, and First throws if
            // none come back.
            return _fendeVanKernel.Get<ICoverageProductHelper>()
                .RetrieveAllAvailableCoverageProducts<CoverageProduct>(coverageProductCode)
                .First()
                .MaturityAge;
        }
    }
}

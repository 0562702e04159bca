/*
 * Resolves a manager of type T from the Ninject kernel by binding name. It first tries the product
 * code, then the product group code, then any binding whose name is null or whitespace. If none of
 * these resolves, TryGet yields null.
 */
using Ninject;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers
{
    public class PolicyProductManagerFactory : IPolicyProductManagerFactory
    {
        private readonly IKernel _kernel;

        public PolicyProductManagerFactory(IKernel kernel)
        {
            _kernel = kernel;
        }

        public T Get<T>(PolicyProduct policyProduct)
        {
            // Throws InvalidCastException if the product's OLifEExtension is not a
            // PolicyProductOLifEExtension.
            var policyProductConfiguration = ((PolicyProductOLifEExtension) policyProduct.OLifEExtension).PolicyProductConfiguration;

            return GetPolicyProductManager<T>(policyProduct.ProductCode, policyProductConfiguration.PolicyProductGroupCode);
        }

        public T Get<T>(PolicyProductGroupCode policyProductGroupCode)
        {
            // The literal is tried as a binding name first, so lookup normally falls through to
            // the group code.
            return GetPolicyProductManager<T>("empty", policyProductGroupCode);
        }

        public T Get<T>(string productCode)
        {
            // With a null group code, the second lookup asks for a binding named with an empty
            // string, because a null nullable's ToString returns "".
            return GetPolicyProductManager<T>(productCode, null);
        }

        private T GetPolicyProductManager<T>(string productCode, PolicyProductGroupCode? policyProductGroupCode)
        {
            var policyProductManager = _kernel.TryGet<T>(productCode);

            if (policyProductManager == null)
            {
                policyProductManager = _kernel.TryGet<T>(policyProductGroupCode.ToString());
            }

            if (policyProductManager == null)
            {
                // Final fallback: for example, Get<T>("X") with no binding named "X" ends here and
                // takes an unnamed binding.
                policyProductManager = _kernel.TryGet<T>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
            }

            return policyProductManager;
        }
    }
}

/*
 * Resolves an illustration request for a policy product from Ninject named bindings, falling back
 * from specific to general.
 */
using Ninject;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Engines.Illustration.Requests
{
    public class RequestFactory : IRequestFactory
    {
        private readonly IKernel kernel;

		public RequestFactory(IKernel kernel)
		{
            this.kernel = kernel;
		}
		
		public IRequest Get<T>(PolicyProduct policyProduct)
		{
			var productConfig = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration;
			// Tries the binding named by product code, then by the product group code, then an
			// unnamed default binding; null is returned only when none of the three resolves.
			return kernel.TryGet<IRequest>($"{policyProduct.ProductCode}") ?? kernel.TryGet<IRequest>($"{productConfig.PolicyProductGroupCode}") ?? kernel.TryGet<IRequest>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
        }
	}
}

/*
 * Resolves the data provider for a policy product from the Ninject kernel by trying named bindings
 * from most to least specific: the product code, then the product's group code, then a binding
 * with no name.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using Ninject;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders
{
    public class DataProviderFactory : IDataProviderFactory
    {
        readonly IKernel kernel;

        public DataProviderFactory(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public IDataProvider GetDataProvider(PolicyProduct policyProduct)
        {
            // The extension cast runs before any lookup, so a product whose extension is not this
            // type throws even when its product code has a binding.
            var policyProductConfiguration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration;

            IDataProvider dataProvider = kernel.TryGet<IDataProvider>(policyProduct.ProductCode);
            
            if(dataProvider == null )
            {
                dataProvider = kernel.TryGet<IDataProvider>(policyProductConfiguration.PolicyProductGroupCode.ToString()) ??
                               kernel.TryGet<IDataProvider>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
            }
            return dataProvider;
        }
    }
}

/*
 * Resolves a product change from the container by binding name. It tries the name made of the old
 * and new codes joined by an underscore, then the new code alone, and returns null when neither is
 * bound.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;

namespace FendeVan.Core.Engines.ProductChange.Factory
{
    [Bind]
    public class ProductChangeFactory : IProductChangeFactory
    {
        private readonly IKernel kernel;

        public ProductChangeFactory(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public IProductChange GetProductChange(string oldProductCode, string newProductCode)
        {
            //Is there a specific transformation i.e 450_440
            var specific = kernel.TryGet<IProductChange>($"{oldProductCode}_{newProductCode}");
            // For old code "A" and new code "B", "A_B" is tried first and "B" only if that yields
            // null.
            if (specific == null)
            {
                //Is there a generic transformation 
                return kernel.TryGet<IProductChange>(newProductCode);
            }
            return specific;
        }

    }
}

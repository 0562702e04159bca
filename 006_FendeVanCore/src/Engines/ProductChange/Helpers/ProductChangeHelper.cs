/*
 * Builds the new policy for a product change. The factory looks up a transformation for the source
 * policy's product code and the target code. If none exists, the method throws an exception naming
 * both codes; otherwise the transformation does the whole build, with the optional context passed
 * through unchanged.
 */
using FendeVan.Core.Engines.ProductChange.Factory;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    [Bind]
    public class ProductChangeHelper : IProductChangeHelper
    {
        private readonly IProductChangeFactory _productChangeFactory;

        public ProductChangeHelper(IProductChangeFactory productChangeFactory)
        {
            _productChangeFactory = productChangeFactory;
        }

        public async Task<Policy> GetNewPolicy(Policy sourcePolicyEntity, string targetProductCode, Portfolio targetPortfolioEntity, IFendeVanDbContext dbContext = null)
        {
            var productChange = _productChangeFactory.GetProductChange(sourcePolicyEntity.PolicyProductCode, targetProductCode);

            // Null means the factory found neither a pair-specific binding nor a generic binding
            // for the target code.
            if (productChange == null)
            {
                throw new NotImplementedException(
                    $"The change product transformation from {sourcePolicyEntity.PolicyProductCode} to {targetProductCode} has not been implemented yet.");
            }

            return await productChange.GetNewPolicy(sourcePolicyEntity, targetProductCode, targetPortfolioEntity, dbContext);
        }
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Shared.Workflows.Products.Common;

namespace FendeVan.Shared.Workflows.Products.Queries.Helpers
{
    /// <summary>
    /// The products the application offers, narrowed to a module and to the agent's permissions.
    /// </summary>
    public interface IProductsQueryHelper
    {
        /// <summary>
        /// Every available product, narrowed to the module when one is given, and to the products
        /// of the product selector when asked.
        /// </summary>
        Task<List<ProductInformation>> GetAllAvailableProducts(string moduleCode = null, bool filterForProductSelector = false);

        /// <summary>
        /// One product per ProductGuid that the agent (the current one when no id is given) holds a
        /// permission for, the one of lowest Priority.
        /// </summary>
        Task<List<ProductInformation>> GetAllAvailableProductsByPriority(string moduleCode = null, bool filterForProductSelector = false, int? agentId = null);
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Shared.Workflows.Products.Common;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers
{
    /// <summary>
    /// Returns the product information list: one entry per product permission, with the
    /// product's modules.
    /// </summary>
    public interface IProductsCachingHelper
    {
        Task<List<ProductInformation>> GetProductInformations();
    }
}

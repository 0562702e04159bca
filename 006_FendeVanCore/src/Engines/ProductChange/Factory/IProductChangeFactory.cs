/*
 * Contract that picks the IProductChange for a move from an old product code to a new one.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.ProductChange.Factory
{
    public interface IProductChangeFactory : ITransientDependency
    {
        IProductChange GetProductChange(string oldProductCode, string newProductCode);
    }
}

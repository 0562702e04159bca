/*
 * Contract that hands out the AutoMapper IMapper used for product changes.
 */
using AutoMapper;
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.ProductChange
{
    public interface IProductChangeMapper : ITransientDependency
    {
        IMapper GetProductChangeAutoMapper();
    }
}

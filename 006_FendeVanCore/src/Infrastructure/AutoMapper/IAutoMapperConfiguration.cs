/*
 * Gives access to the AutoMapper configuration expression and to an IMapper for mapping objects.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace FendeVan.Core.Infrastructure.AutoMapper
{
    public interface IAutoMapperConfiguration
    {
        MapperConfigurationExpression GetConfigurationStore();
        IMapper GetMappingEngine();
    }
}

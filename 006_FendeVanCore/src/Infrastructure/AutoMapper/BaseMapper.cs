using AutoMapper;
using AutoMapper.Configuration;

namespace FendeVan.Core.Infrastructure.AutoMapper
{
    /// <summary>
    /// A mapper with its own AutoMapper store: subclasses register their maps in Store, then build
    /// the engine from it with SetMappingEngine.
    /// </summary>
    public abstract class BaseMapper : IAutoMapperConfiguration
    {
        protected MapperConfigurationExpression Store { get; } = new MapperConfigurationExpression();

        protected IMapper MappingEngine { get; set; }

        /// <summary>
        /// Builds the engine from the maps registered in Store so far.
        /// </summary>
        protected void SetMappingEngine()
        {
            MappingEngine = new Mapper(new MapperConfiguration(Store));
        }

        public MapperConfigurationExpression GetConfigurationStore()
        {
            return Store;
        }

        public IMapper GetMappingEngine()
        {
            return MappingEngine;
        }
    }
}

/*
 * Maps coverage configurations to coverage entities with AutoMapper. The constructor registers the
 * map on the inherited Store and only then builds a mapper from it, so the map exists before any
 * call to MapToCoverage.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Coverages.Mappers
{
    [Bind(typeof(ICoverageMapper))]
    public class CoverageMapper
        : BaseMapper, ICoverageMapper
    {
        /// <summary>
        /// Configure must run before the MapperConfiguration is created; maps added to Store
        /// afterwards are not seen by MappingEngine.
        /// </summary>
        public CoverageMapper()
        {
            Configure();
            MappingEngine = new Mapper(new MapperConfiguration(Store));
        }

        public void Configure()
        {
            // Members with different names are paired explicitly, for example CoverageProductCode
            // to ProductCode. The remaining members map by matching names, and ChildCoverages is
            // ignored, so a mapped coverage never receives children here.
            Store.CreateMap<CoverageConfiguration, Coverage>()
                .ForMember(dest => dest.ParentCoverageProductProductCode,
                    opts => opts.MapFrom(src => src.ParentCoverageProductCode))
                .ForMember(dest => dest.ProductCode, 
                    opts => opts.MapFrom(src => src.CoverageProductCode))
                .ForMember(dest => dest.PremiumIncrease,
                    opts => opts.MapFrom(src => src.DeathBenefitPctInc))
                .ForMember(dest => dest.MaturityBenefitOption,
                    opts => opts.MapFrom(src => src.MaturityDuration))
                .ForMember(dest => dest.CostOfInsuranceType,
                    opts => opts.MapFrom(src => src.COIRateBase))
                .ForMember(dest => dest.ChildCoverages,
                    opts => opts.Ignore());
        }

        public Coverage MapToCoverage(CoverageConfiguration coverageConfiguration)
        {
            return MappingEngine.Map<Coverage>(coverageConfiguration);
        }
    }
}

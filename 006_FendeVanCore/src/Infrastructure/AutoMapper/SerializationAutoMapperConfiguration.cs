using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.AutoMapper
{
    /// <summary>
    /// Bound to itself, so callers resolve this concrete type directly rather than through an
    /// interface.
    /// </summary>
    [Bind(BindToSelf = true)]
    public class SerializationAutoMapperConfiguration : BaseMapper
    {
        public SerializationAutoMapperConfiguration()
        {
            Configure();
            SetMappingEngine();
        }

        protected void Configure()
        {
            new global::AutoMapper.MapperConfiguration(Store).AssertConfigurationIsValid();
            // Copies a portfolio's plain values onto another portfolio while leaving its keys,
            // agent, business card and child collections untouched.
            Store.CreateMap<Portfolio, Portfolio>()
                .ForMember(dest => dest.AgentId, opt => opt.Ignore())
                .ForMember(dest => dest.PortfolioId, opt => opt.Ignore())
                .ForMember(dest => dest.BusinessCardId, opt => opt.Ignore())
                .ForMember(dest => dest.Agent, opt => opt.Ignore())
                .ForMember(dest => dest.BusinessCard, opt => opt.Ignore())
                .ForMember(dest => dest.Participants, opt => opt.Ignore())
                .ForMember(dest => dest.Policies, opt => opt.Ignore())
                .ForMember(dest => dest.PortfolioEApps, opt => opt.Ignore());
            // A case of the IPA contexts stays one (its search name and status with it), as the
            // static maps copy it (IPAModelsMapper); mapped as a Portfolio it was saved as a plain
            // Portfolio, which the IPA queries (the desktop's upload among them) do not find.
            Store.CreateMap<IPAPortfolioEx, IPAPortfolioEx>()
                .IncludeBase<Portfolio, Portfolio>();
        }
    }
}

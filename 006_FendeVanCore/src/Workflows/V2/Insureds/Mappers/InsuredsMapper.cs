/*
 * Converts insured records between the entity aliased V1Insured and InsuredInformation in both
 * directions, and turns an InsuredConfiguration into an entity. The constructor registers each map
 * on Store and then builds the mapping engine from it, so the three public methods only run that
 * engine. Members with matching names are copied by AutoMapper's name convention. The ForMember
 * calls handle members that are renamed between the types and members left unset for the caller to
 * fill.
 */
using AutoMapper;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.V2.Insureds.Common;
using FendeVan.Core.Infrastructure.AutoMapper;
using AutoMapperMappingEngine = AutoMapper.Mapper;
using V1Insured = FendeVan.Core.Models.Insured;
using V2Insured = FendeVan.Core.Workflows.V2.Insureds.Common.InsuredInformation;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;

namespace FendeVan.Core.Workflows.V2.Insureds.Mappers
{
	[Bind]
    public class InsuredsMapper : BaseMapper, IInsuredsMapper
    {
        public InsuredsMapper()
        {
            // This must run before the configuration is built on the next line, so the maps are
            // already on Store when it is read.
            this.Configure();
            MappingEngine = new AutoMapperMappingEngine(new MapperConfiguration(this.Store));
        }

        public void Configure()
        {
            // ParticipantInformation, Properties and RoleTypeCodes keep their defaults.
            // InsuredQueryHelper.Get sets ParticipantInformation and RoleTypeCodes after mapping.
            this.Store.CreateMap<V1Insured, V2Insured>()
                .ForMember(dest => dest.ParticipantInformation, opts => opts.Ignore())
                .ForMember(dest => dest.UnderwritingRiskClassType, opts => opts.MapFrom(src => src.UwClass))
                .ForMember(dest => dest.PermanentTableRating, opts => opts.MapFrom(src => src.PermTableRating))
                .ForMember(dest => dest.PermanentFlatExtra, opts => opts.MapFrom(src => src.PermFlatExtra))
                .ForMember(dest => dest.TemporaryFlatExtra, opts => opts.MapFrom(src => src.TempFlatExtra))
                .ForMember(dest => dest.TemporaryFlatExtraDuration, opts => opts.MapFrom(src => src.TempFlatExtraDuration))
                .ForMember(dest => dest.TemporaryFlatExtraDurationType, opts => opts.MapFrom(src => src.TempFlatExtraDurationUnitType))
                .ForMember(dest => dest.Properties, m => m.Ignore())
                .ForMember(dest => dest.RoleTypeCodes, m => m.Ignore());

            // This is the reverse of the map above, with the same renames. Members not named here
            // are copied by matching name.
            this.Store.CreateMap<V2Insured, V1Insured>()
                .ForMember(dest => dest.UwClass, opts => opts.MapFrom(src => src.UnderwritingRiskClassType))
                .ForMember(dest => dest.PermTableRating, opts => opts.MapFrom(src => src.PermanentTableRating))
                .ForMember(dest => dest.PermFlatExtra, opts => opts.MapFrom(src => src.PermanentFlatExtra))
                .ForMember(dest => dest.TempFlatExtra, opts => opts.MapFrom(src => src.TemporaryFlatExtra))
                .ForMember(dest => dest.TempFlatExtraDuration, opts => opts.MapFrom(src => src.TemporaryFlatExtraDuration))
                .ForMember(dest => dest.TempFlatExtraDurationUnitType, opts => opts.MapFrom(src => src.TemporaryFlatExtraDurationType));

            // BasedOnSpouseAge and Participant are left unset on the new entity, so a caller that
            // needs them must assign them after mapping.
            this.Store.CreateMap<InsuredConfiguration, V1Insured>()
                .ForMember(dest => dest.UwClass, opts => opts.MapFrom(src => src.UnderwritingClass))
                .ForMember(dest => dest.BasedOnSpouseAge, opts => opts.Ignore())
                .ForMember(dest => dest.Participant, opts => opts.Ignore());
        }

        public V2Insured MapToInsuredInformation(V1Insured insuredEntity)
        {
            return MappingEngine.Map<V2Insured>(insuredEntity);
        }

        public V1Insured MapToInsured(V2Insured insuredInformation)
        {
            return MappingEngine.Map<V1Insured>(insuredInformation);
        }

        public V1Insured MapToInsured(InsuredConfiguration insuredConfiguration)
        {
            return MappingEngine.Map<V1Insured>(insuredConfiguration);
        }
    }
}

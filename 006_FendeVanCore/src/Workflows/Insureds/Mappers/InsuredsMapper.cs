/*
 * Maps an Insured entity to InsuredInformation. Most fields are copied from the insured or its
 * Participant. The age comes from RetainedAge using the current age calculation method, and the
 * underwriting risk class comes from GetUnderwritingRiskClass. The constructor registers the map
 * in the inherited Store and builds MappingEngine from it, so Map works only on a fully
 * constructed instance. Four target fields are ignored here and set afterwards by
 * GetInsuredInformationListHelper.
 */
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using IConfigurationProvider = AutoMapper.IConfigurationProvider;

namespace FendeVan.Core.Workflows.Insureds.Mappers
{
    [Bind]
    public class InsuredsMapper : BaseMapper, IInsuredsMapper
    {
        /// <summary>
        /// Read inside the Age mapping expression, so the age calculation method is fetched on
        /// every mapping, not once at configuration.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;

        public InsuredsMapper(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;

            // Order matters: Store must hold the map before MapperConfiguration is built from it
            // below.
            Configure();

            MappingEngine = new Mapper(new MapperConfiguration(Store));
        }

        public void Configure()
        {
            // The name, birth date and gender members read src.Participant, so the entity should
            // arrive with Participant loaded, as InsuredQueryHelper does with Include.
            Store.CreateMap<Insured, InsuredInformation>()
                 .ForMember(dest => dest.InsuredId, opts => opts.MapFrom(src => src.InsuredId))
                 .ForMember(dest => dest.PrefixId, opts => opts.MapFrom(src => src.Participant.PrefixId))
                 .ForMember(dest => dest.FirstName, opts => opts.MapFrom(src => src.Participant.FirstName))
                 .ForMember(dest => dest.MiddleName, opts => opts.MapFrom(src => src.Participant.MiddleName))
                 .ForMember(dest => dest.LastName, opts => opts.MapFrom(src => src.Participant.LastName))
                 .ForMember(dest => dest.SuffixId, opts => opts.MapFrom(src => src.Participant.SuffixId))
                 .ForMember(dest => dest.Age,
                            opts => opts.MapFrom(src => src.RetainedAge(_currentInformationService.GetAgeCalculationMethod())))
                 .ForMember(dest => dest.BirthDate, opts => opts.MapFrom(src => src.Participant.DateOfBirth))
                 .ForMember(dest => dest.Smoker, opts => opts.MapFrom(src => src.TobaccoUse))
                 .ForMember(dest => dest.Gender, opts => opts.MapFrom(src => src.Participant.Gender))
                 .ForMember(dest => dest.UwClass, opts => opts.MapFrom(src => src.UwClass))
                 .ForMember(dest => dest.IncludeRiskRatings, opts => opts.MapFrom(src => src.InsuredHasRating))
                 .ForMember(dest => dest.TemporaryRatingYears, opts => opts.MapFrom(src => src.TempFlatExtraDuration))
                 .ForMember(dest => dest.TemporaryRatingAmount, opts => opts.MapFrom(src => src.TempFlatExtra))
                 .ForMember(dest => dest.PermanentRatingAmount, opts => opts.MapFrom(src => src.PermFlatExtra))
                 .ForMember(dest => dest.PermanentRatingPourc, opts => opts.MapFrom(src => src.PermTableRating))
                 .ForMember(dest => dest.TempFlatExtraDurationUnitType, opts => opts.MapFrom(src => src.TempFlatExtraDurationUnitType))
                 .ForMember(dest => dest.InsuredType, opts => opts.MapFrom(src => src.InsuredType))
                 .ForMember(dest => dest.UnderwritingRiskClass,
                            opts => opts.MapFrom(src => src.GetUnderwritingRiskClass()))
                 .ForMember(dest => dest.IsJuvenile, opts => opts.Ignore())
                 .ForMember(dest => dest.UnderwritingClassProducts, opts => opts.Ignore())
                 .ForMember(dest => dest.PermanentRatings, opts => opts.Ignore())
                 .ForMember(dest => dest.Metadata, opts => opts.Ignore());
        }

        /// <summary>
        /// Mapping runs synchronously; the returned task is already complete when the method
        /// returns.
        /// </summary>
        public async Task<T> Map<T>(Insured insuredEntity)
        {
            return MappingEngine.Map<T>(insuredEntity);
        }
    }
}

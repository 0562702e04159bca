/*
 * Builds the AutoMapper map from Insured to InsuredInformation. It copies name, gender and birth
 * date from the participant and maps tobacco use to Smoker. An after-map step then fills the
 * computed underwriting fields. The constructor keeps the two services for that step, registers
 * the map and only then calls SetMappingEngine.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Infrastructure.AutoMapper
{
    [Bind(BindToSelf = true)]
    public class AnnuityQueryAutoMapperConfiguration : BaseMapper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTool _dateTool;

        public AnnuityQueryAutoMapperConfiguration(
            ICurrentInformationService currentInformationService,
            IDateTool dateTool)
        {
            _currentInformationService = currentInformationService;
            _dateTool = dateTool;
            // Configure runs first so the map is already in Store when SetMappingEngine runs.
            Configure();
            SetMappingEngine();
        }

        protected void Configure()
        {
            Store.CreateMap<Insured, InsuredInformation>()
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.Participant.FirstName))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.Participant.LastName))
                .ForMember(dest => dest.Gender, opt => opt.MapFrom(src => src.Participant.Gender))
                .ForMember(dest => dest.Smoker, opt => opt.MapFrom(src => src.TobaccoUse))
                .ForMember(dest => dest.BirthDate, opt => opt.MapFrom(src => src.Participant.DateOfBirth))
                .AfterMap((src, dest) =>
                {
                    // Read once per mapped Insured, so the age and the retained flag use the same
                    // method.
                    var ageCalcMethod = _currentInformationService.GetAgeCalculationMethod();
                    dest.Age = src.RetainedAge(ageCalcMethod);
                    dest.Retained = src.IsRetained(_dateTool, ageCalcMethod);
                    dest.UnderwritingRiskClass = src.GetUnderwritingRiskClass();
                    // The product code is read from the service each time an Insured is mapped.
                    dest.UnderwritingClassProductInfo = src.GetUnderwritingClassProductInfo( _currentInformationService.GetProductCode());
                    // Always false for every mapped Insured, whatever the source holds.
                    dest.OwnerWaiverPremiumExceeded = false;
                });
        }
    }
}

/*
 * Registers AutoMapper maps on the shared AutoMapperConfiguration.Store so that insured records,
 * participant information and insured query results can be turned into PreneurViewModel, and
 * IPAParticipantEx into ParticipantInformation. Configure must run before any of these pairs is
 * mapped. The IPAParticipantEx map produces a ParticipantInformation, which has its own map to the
 * view model, so an IPA participant reaches the view model in two mapping steps.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public class PreneurMapper
    {
        /// <summary>
        /// Each of the four calls only adds one map to the store; members a map does not list are
        /// left to AutoMapper's matching by name.
        /// </summary>
        public static void Configure()
        {
            CreateMapInsuredPreneurViewModel();
            CreateMapParticipantInformationPreneurViewModel();
            CreateMapInsuredQueryInfoPreneurViewModel();
            CreateMapIPAParticipantExPreneurViewModel();
        }

        private static void CreateMapInsuredPreneurViewModel()
        {
            // PreneurId here takes the insured id, and the names and birth date are read through
            // the nested Participant. EstPreneur is ignored, so the owner flag is never set from
            // an Insured.
            AutoMapperConfiguration.Store.CreateMap<Insured, PreneurViewModel>()
                .ForMember(dest => dest.PreneurId, opt => opt.MapFrom(src => src.InsuredId))
                .ForMember(dest => dest.EstPreneur, opt => opt.Ignore())
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => src.Participant.LastName))
                .ForMember(dest => dest.Prenom, opt => opt.MapFrom(src => src.Participant.FirstName))
                .ForMember(dest => dest.DateNaissance, opt => opt.MapFrom(src => src.Participant.DateOfBirth));
        }

        private static void CreateMapParticipantInformationPreneurViewModel()
        {
            // Unlike the Insured map, PreneurId here takes the participant id, while InsuredId is
            // copied separately and EstPreneur comes from IsOwner.
            AutoMapperConfiguration.Store.CreateMap<ParticipantInformation, PreneurViewModel>()
                .ForMember(dest => dest.InsuredId, opt => opt.MapFrom(src => src.InsuredId))
                .ForMember(dest => dest.PreneurId, opt => opt.MapFrom(src => src.ParticipantId))
                .ForMember(dest => dest.EstPreneur, opt => opt.MapFrom(src => src.IsOwner))
                .ForMember(dest => dest.Age, opt => opt.MapFrom(src => src.Age))
                .ForMember(dest => dest.DateNaissance, opt => opt.MapFrom(src => src.BirthDate))
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => src.LastName))
                .ForMember(dest => dest.Prenom, opt => opt.MapFrom(src => src.FirstName))
                .ForMember(dest => dest.Initiale, opt => opt.MapFrom(src => src.Initiale));
        }

        private static void CreateMapIPAParticipantExPreneurViewModel()
        {
            // IPA_EstPreneur becomes IsOwner, and PortfolioId is copied into the differently
            // spelled PortefolioId. InsuredId and Initiale are not listed, so they are left to
            // matching by name.
            AutoMapperConfiguration.Store.CreateMap<IPAParticipantEx, ParticipantInformation>()
                .ForMember(dest => dest.ParticipantId, opt => opt.MapFrom(src => src.ParticipantId))
                .ForMember(dest => dest.IsOwner, opt => opt.MapFrom(src => src.IPA_EstPreneur))
                .ForMember(dest => dest.Age, opt => opt.MapFrom(src => src.Age))
                .ForMember(dest => dest.BirthDate, opt => opt.MapFrom(src => src.DateOfBirth))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.FirstName))
                .ForMember(dest => dest.PortefolioId, opt => opt.MapFrom(src => src.PortfolioId))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.LastName));
        }

        private static void CreateMapInsuredQueryInfoPreneurViewModel()
        {
            // Age is ignored, so it is never filled from a query result. PreneurId again takes the
            // participant id.
            AutoMapperConfiguration.Store.CreateMap<Core.Workflows.Insureds.Queries.InsuredQueryInfo, PreneurViewModel>()
                .ForMember(dest => dest.PreneurId, opt => opt.MapFrom(src => src.ParticipantId))
                .ForMember(dest => dest.EstPreneur, opt => opt.MapFrom(src => src.IsOwner))
                .ForMember(dest => dest.Age, opt => opt.Ignore())
                .ForMember(dest => dest.DateNaissance, opt => opt.MapFrom(src => src.BirthDate))
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => src.LastName))
                .ForMember(dest => dest.Prenom, opt => opt.MapFrom(src => src.FirstName));
        }
    }
}

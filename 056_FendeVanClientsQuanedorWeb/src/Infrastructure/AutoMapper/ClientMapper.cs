/*
 * Registers on the shared AutoMapperConfiguration store three maps that turn insured records of
 * different detail into a ClientViewModel. The full Insured source draws its personal data through
 * its Participant, while the two lighter query shapes carry that data flat on themselves. All
 * three maps route gender and tobacco values through the GlobalMapping converters. Configure must
 * run before any such mapping, and every view-model member a source cannot supply is explicitly
 * ignored.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    /// <summary>
    /// Holds no state of its own; all of its effect lands on AutoMapperConfiguration.Store.
    /// </summary>
    public static class ClientMapper
    {
        /// <summary>
        /// Registers the three client maps on the static Mapper. Run this before any Insured,
        /// InsuredInformation or InsuredMiniInformation is mapped to a ClientViewModel, or the Map
        /// call will fail for lack of a map.
        /// </summary>
        public static void Configure()
        {
            // The three registrations do not depend on one another, so their order does not
            // matter; what matters is that all of them complete before the first Map call.
            CreateMapInsuredClientViewModel();
            CreateMapInsuredQueryInfoClientViewModel();
            CreateMapInsuredMiniInformationClientViewModel();
        }

        /// <summary>
        /// EstPreneur, idAjout and EstNouveau are ignored in all three maps. Ignore marks a member
        /// as deliberately unmapped, so configuration validation does not report it, and it keeps
        /// whatever value the ClientViewModel gives it itself.
        /// </summary>
        private static void CreateMapInsuredClientViewModel()
        {
            // This is the richest source. The identifiers come straight from Insured, but age,
            // birth date, gender and the three name parts are read through src.Participant, so the
            // source is expected to carry a Participant. The risk class comes from UwClass.
            AutoMapperConfiguration.Store.CreateMap<Insured, ClientViewModel>()
                .ForMember(dest => dest.ClientId, opt => opt.MapFrom(src => src.InsuredId))
                .ForMember(dest => dest.ParticipantId, opt => opt.MapFrom(src => src.ParticipantId))
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.PolicyId))
                .ForMember(dest => dest.Age, opt => opt.MapFrom(src => src.Participant.Age))
                .ForMember(dest => dest.DateNaissance, opt => opt.MapFrom(src => src.Participant.DateOfBirth))
                .ForMember(dest => dest.Sexe, opt => opt.MapFrom(src => GlobalMapping.ConvertirGenre(src.Participant.Gender)))
                .ForMember(dest => dest.Statut, opt => opt.MapFrom(src => GlobalMapping.ConvertirTobaccoUse(src.TobaccoUse)))
                .ForMember(dest => dest.EstPreneur, opt => opt.Ignore())
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => src.Participant.LastName))
                .ForMember(dest => dest.Prenom, opt => opt.MapFrom(src => src.Participant.FirstName))
                .ForMember(dest => dest.Initiale, opt => opt.MapFrom(src => src.Participant.MiddleName))
                .ForMember(dest => dest.ClasseSelectionnee, opt => opt.MapFrom(src => src.UwClass))
                .ForMember(dest => dest.idAjout, opt => opt.Ignore())
                .ForMember(dest => dest.EstNouveau, opt => opt.Ignore());
        }
        private static void CreateMapInsuredQueryInfoClientViewModel()
        {
            // This is a flat query shape: age, birth date and names sit on the source itself,
            // tobacco status comes from Smoker and the class from UnderwritingRiskClass. The
            // source has no participant or policy, so ParticipantId and PolicyId are ignored and
            // keep their defaults. Unlike the Insured map, Initiale gets no explicit rule here.
            AutoMapperConfiguration.Store.CreateMap<InsuredInformation, ClientViewModel>()
                .ForMember(dest => dest.ClientId, opt => opt.MapFrom(src => src.InsuredId))
                .ForMember(dest => dest.Age, opt => opt.MapFrom(src => src.Age))
                .ForMember(dest => dest.DateNaissance, opt => opt.MapFrom(src => src.BirthDate))
                .ForMember(dest => dest.Sexe, opt => opt.MapFrom(src => GlobalMapping.ConvertirGenre(src.Gender)))
                .ForMember(dest => dest.Statut, opt => opt.MapFrom(src => GlobalMapping.ConvertirTobaccoUse(src.Smoker)))
                .ForMember(dest => dest.EstPreneur, opt => opt.Ignore())
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => src.LastName))
                .ForMember(dest => dest.Prenom, opt => opt.MapFrom(src => src.FirstName))
                .ForMember(dest => dest.ClasseSelectionnee, opt => opt.MapFrom(src => src.UnderwritingRiskClass))
                .ForMember(dest => dest.ParticipantId, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyId, opt => opt.Ignore())
                .ForMember(dest => dest.idAjout, opt => opt.Ignore())
                .ForMember(dest => dest.EstNouveau, opt => opt.Ignore());
        }

        private static void CreateMapInsuredMiniInformationClientViewModel()
        {
            // This matches the query map except that ClasseSelectionnee is also ignored, so a
            // client built from this shape keeps the view model's default class.
            AutoMapperConfiguration.Store.CreateMap<InsuredMiniInformation, ClientViewModel>()
                .ForMember(dest => dest.ClientId, opt => opt.MapFrom(src => src.InsuredId))
                .ForMember(dest => dest.Age, opt => opt.MapFrom(src => src.Age))
                .ForMember(dest => dest.DateNaissance, opt => opt.MapFrom(src => src.BirthDate))
                .ForMember(dest => dest.Sexe, opt => opt.MapFrom(src => GlobalMapping.ConvertirGenre(src.Gender)))
                .ForMember(dest => dest.Statut, opt => opt.MapFrom(src => GlobalMapping.ConvertirTobaccoUse(src.Smoker)))
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => src.LastName))
                .ForMember(dest => dest.Prenom, opt => opt.MapFrom(src => src.FirstName))
                .ForMember(dest => dest.ClasseSelectionnee, opt => opt.Ignore())
                .ForMember(dest => dest.ParticipantId, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyId, opt => opt.Ignore())
                .ForMember(dest => dest.idAjout, opt => opt.Ignore())
                .ForMember(dest => dest.EstPreneur, opt => opt.Ignore())
                .ForMember(dest => dest.EstNouveau, opt => opt.Ignore());
        }
     }
}

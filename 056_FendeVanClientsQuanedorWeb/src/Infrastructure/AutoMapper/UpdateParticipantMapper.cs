/*
 * Maps participant edits and participant view models into the core's participant types. One map
 * turns a single changed form field into an UpdateParticipantCommand. It strips the "__" prefix,
 * renames "EstPreneur" to "IsOwner" and puts the value onto a new ParticipantInformation through
 * reflection. The other map copies a PreneurViewModel's French-named fields onto
 * ParticipantInformation.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common;
using System.Reflection;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public class UpdateParticipantMapper
    {
        public static void Configure()
        {
            CreateMapFieldChangeInputModelUpdateParticipantCommand();
            CreateMapPreneurViewModelParticipantInformation();
        }


        private static void CreateMapFieldChangeInputModelUpdateParticipantCommand()
        {
            AutoMapperConfiguration.Store.CreateMap<FieldChangeInputModel, UpdateParticipantCommand>()
            .ForMember(dest => dest.ModelFieldName, opt => opt.Ignore())
            .ForMember(dest => dest.Participant, opt => opt.Ignore())
            .ForMember(dest => dest.EntityId, opt => opt.MapFrom(src => src.EntityId))
            .AfterMap((src, dest) =>
            {
                // "Preneur2__EstPreneur" becomes "EstPreneur". A name without "__" keeps the
                // FieldName value set during member mapping.
                if (src.FieldName.IndexOf("__", System.StringComparison.Ordinal) > -1)
                    dest.FieldName = src.FieldName.Substring(src.FieldName.IndexOf("__", System.StringComparison.Ordinal) + 2);

                // A new ParticipantInformation holds only the changed field, and unlike the
                // insured map no participant id is set on it.
                dest.Participant = new ParticipantInformation();

                PropertyInfo prop;

                switch (dest.FieldName)
                {
                    case "EstPreneur":
                        dest.FieldName = "IsOwner";

                        prop = dest.Participant.GetType().GetProperty(dest.FieldName);
                        if (prop != null)
                        {
                            // The comparison ignores case, so "true" and "TRUE" give true. Any
                            // other text, including null, gives false.
                            prop.SetValue(dest.Participant, string.Compare(dest.FieldValue, bool.TrueString, true) == 0);
                        }
                        break;
                    default:
                        dest.FieldName = dest.FieldName;
                        // Unknown names set nothing. A property that is not a string makes
                        // SetValue throw ArgumentException.
                        prop = dest.Participant.GetType().GetProperty(dest.FieldName);
                        if (prop != null)
                        {
                            prop.SetValue(dest.Participant, dest.FieldValue);
                        }
                        break;

                }
            });
        }

        private static void CreateMapPreneurViewModelParticipantInformation()
        {
            // PortefolioId is ignored, so it keeps its default after mapping. All the other listed
            // members are copied from the matching French field.
            AutoMapperConfiguration.Store.CreateMap<PreneurViewModel, ParticipantInformation>()
                .ForMember(dest => dest.Age, opt => opt.MapFrom(src => src.Age))
                .ForMember(dest => dest.BirthDate, opt => opt.MapFrom(src => src.DateNaissance))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.Prenom))
                .ForMember(dest => dest.IsOwner, opt => opt.MapFrom(src => src.EstPreneur))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.Nom))
                .ForMember(dest => dest.ParticipantId, opt => opt.MapFrom(src => src.PreneurId))
                .ForMember(dest => dest.PortefolioId, opt => opt.Ignore())
                      ;
        }
    }
}

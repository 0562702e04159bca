/*
 * Maps one FieldChangeInputModel to an UpdateParticipantCommand on the shared AutoMapper store.
 * Member mapping fixes ActionType to CreateOrUpdate and copies PolicyId. The AfterMap then strips
 * any prefix up to the first "__" and maps the owner flag's two field names to IPA_EstPreneur. It
 * sets the matching property of a fresh ParticipantInformation by reflection.
 */
using System.Reflection;
using AutoMapper;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.MicroTransactions
{
    public class UpdateParticipantConfig
    {
        public static void Configure()
        {
            AutoMapperConfiguration.Store.CreateMap<Models.FieldChangeInputModel, UpdateParticipantCommand>()
                .ForMember(dest => dest.ActionType, opt => opt.MapFrom(src => CommandActionType.CreateOrUpdate))
                .ForMember(dest => dest.ModelFieldName, opt => opt.Ignore())
                .ForMember(dest => dest.Participant, opt => opt.Ignore())
                .ForMember(dest => dest.ActionType, opt => opt.MapFrom(src => CommandActionType.CreateOrUpdate))
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.PolicyId))
                .ForMember(dest => dest.Notify, opt => opt.Ignore())
                .AfterMap((src, dest) =>
                {
                    // Only the text after the first "__" survives, so "p__IsOwner" becomes
                    // "IsOwner"; names without it keep the value copied by convention.
                    if (src.FieldName.IndexOf("__", System.StringComparison.Ordinal) > -1)
                        dest.FieldName = src.FieldName.Substring(src.FieldName.IndexOf("__", System.StringComparison.Ordinal) + 2);

                    dest.Participant = new ParticipantInformation();

                    switch (dest.FieldName)
                    {
                        // Both "IPA_EstPreneur" and "IsOwner" end with FieldName and
                        // ModelFieldName set to "IPA_EstPreneur", so the command is the same
                        // whichever name the form posts.
                        case "IPA_EstPreneur":
                            dest.FieldName = "IPA_EstPreneur";
                            dest.ModelFieldName = "IPA_EstPreneur";

                            var propertyInfoIsOwner = dest.Participant.GetType().GetProperty(dest.FieldName);
                            if (propertyInfoIsOwner != null)
                            {
                                // The flag is true only when the value equals "True" ignoring
                                // case; null, "1" or "yes" all give false without throwing.
                                propertyInfoIsOwner.SetValue(dest.Participant, 
                                    string.Compare(dest.FieldValue, bool.TrueString, true) == 0);
                            }

                            break;
                        case "IsOwner":
                            dest.FieldName = "IPA_EstPreneur";
                            dest.ModelFieldName = "IPA_EstPreneur";

                            var propertyInfo = dest.Participant.GetType().GetProperty(dest.FieldName);
                            if (propertyInfo != null)
                            {
                                propertyInfo.SetValue(dest.Participant,
                                    string.Compare(dest.FieldValue, bool.TrueString, true) == 0);
                            }

                            break;
                        default:
                            // Other names set no ModelFieldName; the raw string goes to the
                            // Participant property of the same name if one exists, and that
                            // property must accept a string or SetValue throws.
                            dest.FieldName = dest.FieldName;

                            var propertyInfoDefault = dest.Participant.GetType().GetProperty(dest.FieldName);
                            if (propertyInfoDefault != null)
                            {
                                propertyInfoDefault.SetValue(dest.Participant, dest.FieldValue);
                            }

                            break;
                    }
                });
        }
    }
}

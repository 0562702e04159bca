/*
 * Registers AutoMapper maps for validation messages on the shared AutoMapperConfiguration.Store,
 * so Configure must run before any of these conversions are requested. Configure calls three
 * private builders in turn. The first links the web-layer ValidationMessage and the client Core
 * ValidationMessage in both directions, and maps each of them to CaseSummaryMessageViewModel. The
 * second maps a web-layer ValidationMessage to an inline field message. The third turns a
 * CaseSummaryMessageViewModel into a MessageViewModel, so a message can go from validation result
 * to summary row to that model.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    /// <summary>
    /// AutoMapper configuration for validations
    /// </summary>
    public static class ValidationConfig
    {
        /// <summary>
        /// configure AutoMapper mapping for validations
        /// </summary>
        public static void Configure()
        {
            // Validation Message to CaseSummaryMessageViewModel configuration
            CreateMapValidationMessageCaseSummaryMessageViewModel();

            // Validation Message to InlineMessageViewModel configuration
            CreateMapValidationMessageInlineMessageViewModel();

            //CreateMapMessageViewModel
            CreateMapMessageViewModelCaseSummaryMessageViewModel();
        }

        /// <summary>
        /// CreateMapValidationMessageCaseSummaryMessageViewModel
        /// </summary>
        private static void CreateMapValidationMessageCaseSummaryMessageViewModel()
        {
            // Entity and EntityDescription are looked up through ValidationMapping with EntityType
            // cast to int, and the display text, severity and field tag all come from Key. Subtext
            // and EntityIndex are ignored, so they keep the view model's defaults. The two maps
            // that follow copy members one to one between the web-layer and client Core message
            // types, except that Limits and Parameters are renamed both ways, so a round trip
            // keeps the same values. The last map in this method differs from this first one: it
            // assigns EntityType straight to Entity with no int lookup, and it builds the
            // description with GetEntityDescriptionFromValidationMessage. Its Limits come from
            // Parameters.
            AutoMapperConfiguration.Store.CreateMap<ValidationMessage, CaseSummaryMessageViewModel>()
                .ForMember(dest => dest.EntityID, opt => opt.MapFrom(src => src.EntityId))
                .ForMember(dest => dest.Entity, opt => opt.MapFrom(src => ValidationMapping.GetIPAEntityFromValidationMessageByInt((int)src.EntityType)))
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => ValidationMapping.GetValidationMessage(src.Key)))
                .ForMember(dest => dest.Subtext, opt => opt.Ignore())
                .ForMember(dest => dest.EntityIndex, opt => opt.Ignore())
                .ForMember(dest => dest.Severity, opt => opt.MapFrom(src => ValidationMapping.GetMessageSeverityFromValidationMessageType(src.Type)))
                .ForMember(dest => dest.EntityDescription, opt => opt.MapFrom(src => ValidationMapping.GetIPAEntityDescriptionFromValidationMessage((int)src.EntityType, src.EntityInfo)))
                .ForMember(dest => dest.Tag, opt => opt.MapFrom(src => ValidationMapping.GetValidationFieldTag(src.Key)))
                .ForMember(dest => dest.Limits, opt => opt.MapFrom(src => src.Limits));

            // ValidationMessage To ValidationMessageDC
            AutoMapperConfiguration.Store.CreateMap<ValidationMessage, FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage>()
                .ForMember(dest => dest.EntityId, opt => opt.MapFrom(src => src.EntityId))
                .ForMember(dest => dest.EntityInfo, opt => opt.MapFrom(src => src.EntityInfo))
                .ForMember(dest => dest.EntityType, opt => opt.MapFrom(src => src.EntityType))
                .ForMember(dest => dest.Key, opt => opt.MapFrom(src => src.Key))
                .ForMember(dest => dest.Parameters, opt => opt.MapFrom(src => src.Limits))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Type))
                .ForMember(dest => dest.ValidationGroup, opt => opt.MapFrom(src => src.ValidationGroup));

            // ValidationMessageDC To ValidationMessage
            AutoMapperConfiguration.Store.CreateMap<FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage, ValidationMessage>()
                .ForMember(dest => dest.EntityId, opt => opt.MapFrom(src => src.EntityId))
                .ForMember(dest => dest.EntityInfo, opt => opt.MapFrom(src => src.EntityInfo))
                .ForMember(dest => dest.EntityType, opt => opt.MapFrom(src => src.EntityType))
                .ForMember(dest => dest.Key, opt => opt.MapFrom(src => src.Key))
                .ForMember(dest => dest.Limits, opt => opt.MapFrom(src => src.Parameters))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Type))
                .ForMember(dest => dest.ValidationGroup, opt => opt.MapFrom(src => src.ValidationGroup));

            // ValidationMessageDC To CaseSummaryMessageViewModel
            AutoMapperConfiguration.Store.CreateMap<FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage, CaseSummaryMessageViewModel>()
                .ForMember(dest => dest.EntityID, opt => opt.MapFrom(src => src.EntityId))
                .ForMember(dest => dest.Entity, opt => opt.MapFrom(src => src.EntityType))
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => ValidationMapping.GetValidationMessage(src.Key)))
                .ForMember(dest => dest.Subtext, opt => opt.Ignore())
                .ForMember(dest => dest.EntityIndex, opt => opt.Ignore())
                .ForMember(dest => dest.Severity, opt => opt.MapFrom(src => ValidationMapping.GetMessageSeverityFromValidationMessageType(src.Type)))
                .ForMember(dest => dest.EntityDescription, opt => opt.MapFrom(src => ValidationMapping.GetEntityDescriptionFromValidationMessage(src.EntityType, src.EntityInfo)))
                .ForMember(dest => dest.Tag, opt => opt.MapFrom(src => ValidationMapping.GetValidationFieldTag(src.Key)))
                .ForMember(dest => dest.Limits, opt => opt.MapFrom(src => src.Parameters));
        }

        /// <summary>
        /// CreateMapValidationMessageInlineMessageViewModel
        /// </summary>
        private static void CreateMapValidationMessageInlineMessageViewModel()
        {
            // Inline messages take their text from ResourceHelper.GetLabel on Key, while the
            // summary maps use ValidationMapping.GetValidationMessage. Field names the form field
            // that the message attaches to. Members not listed here are left to AutoMapper's
            // default matching of same-named members.
            AutoMapperConfiguration.Store.CreateMap<ValidationMessage, InlineMessageViewModel>()
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => ResourceHelper.GetLabel(src.Key)))
                .ForMember(dest => dest.Field, opt => opt.MapFrom(src => ValidationMapping.GetValidationInlineField(src.Key)));
        }

        /// <summary>
        /// CreateMapMessageViewModelCaseSummaryMessageViewModel
        /// </summary>
        private static void CreateMapMessageViewModelCaseSummaryMessageViewModel()
        {
            // Code and message are both derived from the source Key. EntityID is written to both
            // EntityID and IdClientProtection, so the two hold the same value. IllustrationID,
            // Severite and Params are ignored and keep their defaults, so severity from the
            // summary row is not carried over. NomChamp takes the entity description.
            // SectionClientProtection takes Subtext, which the summary maps above leave unset, so
            // it holds only what a caller assigned to the row after mapping.
            AutoMapperConfiguration.Store.CreateMap<CaseSummaryMessageViewModel, MessageViewModel>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => ValidationMapping.GetValidationMessageCode(src.Key)))
                .ForMember(dest => dest.message, opt => opt.MapFrom(src => ValidationMapping.GetValidationMessage(src.Key)))
                .ForMember(dest => dest.EntityID, opt => opt.MapFrom(src => src.EntityID))
                .ForMember(dest => dest.IdClientProtection, opt => opt.MapFrom(src => src.EntityID))
                .ForMember(dest => dest.IllustrationID, opt => opt.Ignore())
                .ForMember(dest => dest.Severite, opt => opt.Ignore())
                .ForMember(dest => dest.Params, opt => opt.Ignore())
                .ForMember(dest => dest.NomChamp, opt => opt.MapFrom(src => src.EntityDescription))
                .ForMember(dest => dest.SectionClientProtection, opt => opt.MapFrom(src => src.Subtext));
        }
    }
}

/*
 * Registers two AutoMapper maps into NotificationParam. EpargneFieldChangedNotification carries
 * its IPAEpargne as NotificationObject. VersementForfaitaireEnregistrementNotification carries its
 * PolicyId and AdjustmentMessages.
 */
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications
{
    using System.Collections.Generic;
    using FendeVan.Clients.Quanedor.Core.Models;
    using FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications;
    using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
    using FendeVan.Core.Engines.Notifications;

    public static class DepotNotificationConfig
    {
        public static void Configure()
        {
            CreateMapDepotNotificationConfig();
            // Configure calls both builders, so a single call prepares both notification types.
            CreateMapVersementsForfaitairesNotificationConfig();
        }

        static void CreateMapDepotNotificationConfig()
        {
            AutoMapperConfiguration.Store.CreateMap<EpargneFieldChangedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom<IPAEpargne>(src => src.Epargne));
        }

        static void CreateMapVersementsForfaitairesNotificationConfig()
        {
            // Only PolicyId and the list of ValidationMessage adjustments are set explicitly here.
            // Unlike the Epargne map, no NotificationObject source is given.
            AutoMapperConfiguration.Store.CreateMap<VersementForfaitaireEnregistrementNotification, NotificationParam>()
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.PolicyId))
                .ForMember(dest => dest.AdjustmentMessages, opt => opt.MapFrom<List<ValidationMessage>>(src => src.AdjustmentMessages));
        }
    }
}

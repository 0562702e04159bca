/*
 * Adds the map from ParticipationFieldChangedNotification to NotificationParam to the shared
 * AutoMapper store. The IPAParticipation that changed becomes the NotificationObject; other
 * members follow AutoMapper's conventions.
 */
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications
{
    using FendeVan.Clients.Quanedor.Core.Models;
    using FendeVan.Core.Engines.Notifications;

    public static class ParticipationNotificationConfig
    {
        public static void Configure()
        {
            CreateMapParticipationNotificationConfig();
        }

        static void CreateMapParticipationNotificationConfig()
        {
            AutoMapperConfiguration.Store.CreateMap<ParticipationFieldChangedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom<IPAParticipation>(src => src.Participation));
        }
    }
}

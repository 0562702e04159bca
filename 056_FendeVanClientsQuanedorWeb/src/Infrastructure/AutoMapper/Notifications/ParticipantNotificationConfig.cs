/*
 * Adds the map from ParticipantFieldChangedNotification to NotificationParam to the shared
 * AutoMapper store, so the changed Participant is passed on as NotificationObject. Configure only
 * forwards to the private map builder.
 */
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications
{
    using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Notifications;
    using FendeVan.Core.Engines.Notifications;
    using FendeVan.Core.Models;
    
    public class ParticipantNotificationConfig
    {
        public static void Configure()
        {
            CreateMapParticipantNotificationConfig();
        }

        static void CreateMapParticipantNotificationConfig()
        {
            AutoMapperConfiguration.Store.CreateMap<ParticipantFieldChangedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom<Participant>(src => src.Participant));
        }
    }
}

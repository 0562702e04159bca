/*
 * Adds the map from PolicyFieldChangedNotification to NotificationParam to the shared AutoMapper
 * store, carrying the changed Policy as NotificationObject. Configure is its only entry point and
 * must run before such notifications are mapped.
 */
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications
{
    using FendeVan.Core.Engines.Notifications;
    using FendeVan.Core.Models;
    using FendeVan.Core.Workflows.Policies.Notifications;

    public class PolicyNotificationConfig
    {
        public static void Configure()
        {
            CreateMapPolicyNotificationConfig();
        }

        static void CreateMapPolicyNotificationConfig()
        {
            AutoMapperConfiguration.Store.CreateMap<PolicyFieldChangedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom<Policy>(src => src.Policy));
        }
    }
}

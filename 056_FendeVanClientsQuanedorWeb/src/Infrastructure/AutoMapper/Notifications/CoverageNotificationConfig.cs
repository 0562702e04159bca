/*
 * Registers in the shared AutoMapper store how a coverage field-change notification becomes a
 * NotificationParam, with the changed Coverage carried as the generic NotificationObject.
 * Configure needs to run before such a notification is mapped.
 */
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications
{
    using FendeVan.Core.Engines.Notifications;
    using FendeVan.Core.Models;
    using FendeVan.Core.Workflows.Coverages.Notifications;

    public static class CoverageNotificationConfig
    {
        public static void Configure()
        {
            CreateMapCoverageNotificationConfig();
        }

        static void CreateMapCoverageNotificationConfig()
        {
            AutoMapperConfiguration.Store.CreateMap<CoverageFieldChangedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom<Coverage>(src => src.Coverage));
        }
    }
}

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications
{
    using FendeVan.Clients.Quanedor.Core.Types.Enums;
    using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping;
    using FendeVan.Core.Engines.Notifications;
    using FendeVan.Core.Workflows.Common.Notifications;

    public class EntityAddedOrRemovedNotificationConfig
    {
        public static void Configure()
        {
            // The entity is passed as a plain object; its type (the same EntityType) as it is, so
            // consumers can tell which kind of entity was added or removed.
            AutoMapperConfiguration.Store.CreateMap<EntityAddedOrRemovedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom<object>(src => src.Entity));
        }
    }
}

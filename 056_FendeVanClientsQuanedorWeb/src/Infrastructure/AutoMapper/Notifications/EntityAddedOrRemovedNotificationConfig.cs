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
            // The entity is passed as a plain object, and its type is translated to IPAEntityType
            // so consumers can tell which kind of entity was added or removed.
            AutoMapperConfiguration.Store.CreateMap<EntityAddedOrRemovedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom<object>(src => src.Entity))
                .ForMember(dest => dest.EntityType, opt => opt.MapFrom<IPAEntityType>(src => GlobalMapping.GetnIllustrationEntityTypeFromEntityType(src.EntityType)));
        }
    }
}

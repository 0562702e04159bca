/*
 * Registers the AutoMapper map that turns an optional-benefit field-change notification into a
 * NotificationParam. Its OptionalBenefit, mapped as a Coverage, becomes the NotificationObject.
 */
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications
{
    using FendeVan.Core.Engines.Notifications;
    using FendeVan.Core.Models;
    using FendeVan.Core.Workflows.CovOptions.Notifications;

    public class OptionalBenefitNotificationConfig
    {
        public static void Configure()
        {
            AutoMapperConfiguration.Store.CreateMap<OptionalBenefitFieldChangedNotification, NotificationParam>()
                .ForMember(dest => dest.NotificationObject, opt => opt.MapFrom<Coverage>(src => src.OptionalBenefit));
        }
    }
}

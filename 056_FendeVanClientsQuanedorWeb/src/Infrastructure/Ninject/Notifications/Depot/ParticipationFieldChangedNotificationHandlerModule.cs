/*
 * Registers with Ninject the singleton handler for participation field-changed notifications, with
 * its planDesignHub argument resolved from the kernel.
 */
using Ninject;
using Ninject.Modules;
using FendeVan.Clients.Quanedor.Core.Workflows.Prestation.Notifications;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Hubs;
using FendeVan.Clients.Quanedor.Web.Notifications.Participation.Common;
using FendeVan.Core.Engines.Notifications;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Depot
{
    public class ParticipationFieldChangedNotificationHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // The notification type comes from the Prestation workflow namespace although the
            // module sits under Depot.
            Bind<IAsyncNotificationHandler<ParticipationFieldChangedNotification>>()
                .To<ParticipationFieldChangedNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());
        }
    }
}

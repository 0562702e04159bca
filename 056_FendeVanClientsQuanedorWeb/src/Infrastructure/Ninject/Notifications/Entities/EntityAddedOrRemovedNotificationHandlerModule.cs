/*
 * Registers with Ninject the singleton handler for entity added-or-removed notifications,
 * injecting the kernel's PlanDesignHub by constructor parameter name.
 */
using ShortBus;
using FendeVan.Clients.Quanedor.Web.Hubs;
using FendeVan.Clients.Quanedor.Web.Notifications.Entities.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Notifications;
using Ninject;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Entities
{
    public class EntityAddedOrRemovedNotificationHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // The lambda defers resolving the hub until the handler is first created.
            Bind<IAsyncNotificationHandler<EntityAddedOrRemovedNotification>>()
                .To<EntityAddedOrRemovedNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());
        }
    }
}

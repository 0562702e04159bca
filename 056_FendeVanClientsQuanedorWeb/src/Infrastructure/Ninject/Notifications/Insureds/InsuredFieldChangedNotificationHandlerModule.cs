/*
 * Registers with Ninject two singletons for insured field changes: a post-notification handler
 * built with the kernel's IPostNotificationOperations, and the asynchronous notification handler
 * built with the kernel's PlanDesignHub.
 */
using System.Data.Entity.Core.Objects;
using ShortBus;
using FendeVan.Clients.Quanedor.Web.Hubs;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Coverages.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Notifications;
using Ninject;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Insureds
{
    public class InsuredFieldChangedNotificationHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // The post handler is bound first, but Ninject resolves bindings by requested type, so
            // the order does not matter.
            Bind<IPostInsuredFieldChangedNotification>()
                .To<PostInsuredFieldNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("postNotificationOperationsHandler", c => c.Kernel.Get<IPostNotificationOperations>());
            // Each lambda runs once, when its singleton is first activated.
            Bind<IAsyncNotificationHandler<InsuredFieldChangedNotification>>()
                .To<InsuredFieldChangedNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());
        }
    }
}

/*
 * Registers with Ninject the handler for coverage field-changed notifications, as a singleton
 * whose planDesignHub argument comes from the kernel.
 */
using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Coverages.Common;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Hubs;
using Ninject;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Coverages
{
    public class CoverageFieldChangedNotificationHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // Because of InSingletonScope, the hub resolved here is captured once and kept for the
            // life of the kernel.
            Bind<IAsyncNotificationHandler<CoverageFieldChangedNotification>>()
                .To<CoverageFieldChangedNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());

        }
    }
}

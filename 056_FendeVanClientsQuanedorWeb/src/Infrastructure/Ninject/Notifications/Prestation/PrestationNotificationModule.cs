/*
 * Registers with Ninject the singleton handlers for product-group notifications and
 * maximum-annuity application notifications, each receiving the kernel's PlanDesignHub as its
 * planDesignHub constructor argument.
 */
using Ninject;
using Ninject.Modules;
using FendeVan.Clients.Quanedor.Core.Workflows.Prestation.Notifications;
using ShortBus;
using FendeVan.Clients.Quanedor.Web.Notifications.Prestation.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Prestation
{
    public class PrestationNotificationModule : NinjectModule
    {
        public override void Load()
        {
            // Each of these two bindings has its own singleton instance.
            Bind<IAsyncNotificationHandler<GroupeProduitNotification>>()
                .To<GroupeProduitNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());
            // The hub lambda is evaluated when this handler is first created, not when the module
            // loads.
            Bind<IAsyncNotificationHandler<ApplicationRenteMaximaleNotification>>()
                .To<ApplicationRenteMaximaleNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());
        }
    }
}

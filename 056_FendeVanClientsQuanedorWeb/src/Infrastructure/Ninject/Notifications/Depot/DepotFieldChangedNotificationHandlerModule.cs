/*
 * Registers with Ninject three asynchronous notification handlers, one each for Epargne field
 * changes, custom depot saves and lump-sum payment saves. Each is a singleton whose planDesignHub
 * constructor argument is resolved from the kernel.
 */
using Ninject;
using Ninject.Modules;
using FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications;
using ShortBus;
using FendeVan.Clients.Quanedor.Web.Notifications.Depot.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Depot
{
    public class DepotFieldChangedNotificationHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // Notification and handler names differ here: EpargneFieldChangedNotification is
            // routed to DepotFieldChangedNotificationHandler.
            Bind<IAsyncNotificationHandler<EpargneFieldChangedNotification>>()
                .To<DepotFieldChangedNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());

            // Singleton scope applies per binding, so this handler gets its own instance, separate
            // from the other two.
            Bind<IAsyncNotificationHandler<DepotPersonnaliseEnregistrementNotification>>()
               .To<DepotPersonnaliseEnregistrementNotificationHandler>()
               .InSingletonScope()
               .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());          

            // Binding order has no effect on resolution; each notification type has its own
            // interface.
            Bind<IAsyncNotificationHandler<VersementForfaitaireEnregistrementNotification>>()
             .To<VersementForfaitaireEnregistrementNotificationHandler>()
             .InSingletonScope()
             .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());

           

        }
    }
}

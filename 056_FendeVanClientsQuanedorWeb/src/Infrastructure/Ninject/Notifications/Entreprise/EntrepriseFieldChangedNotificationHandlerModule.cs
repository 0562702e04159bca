/*
 * Registers with Ninject two singletons for entreprise field changes: the asynchronous
 * notification handler, given the kernel's PlanDesignHub, and a post-notification handler, given
 * the kernel's IPostNotificationOperations.
 */
using Ninject;
using Ninject.Modules;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Notifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Entreprises.Common;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Hubs;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Entreprise
{
    public class EntrepriseFieldChangedNotificationHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // The named argument must match the handler's constructor parameter for the hub to be
            // supplied.
            Bind<IAsyncNotificationHandler<EntrepriseFieldChangedNotification>>()
                .To<EntrepriseFieldChangedNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());
            // Resolved separately through IPostEntrepriseFieldChangedNotification, not through the
            // notification handler interface.
            Bind<IPostEntrepriseFieldChangedNotification>()
                .To<PostEntrepriseFieldNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("postNotificationOperationsHandler", c => c.Kernel.Get<IPostNotificationOperations>());
        }
    }
}

using FendeVan.Clients.Quanedor.Web.Hubs;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Concept;
using FendeVan.Core.Workflows.Insureds.Notifications;
using Ninject.Modules;
using ShortBus;
using InsuredFieldChangedNotificationHandler = FendeVan.Clients.Quanedor.Web.Notifications.Coverages.Common.InsuredFieldChangedNotificationHandler;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications
{
    /// <summary>
    /// Ninject module for the notification handlers.
    /// </summary>
    public class NotificationHandlerModule : NinjectModule
    {
        /// <summary>
        /// Load the module and its bindings.
        /// </summary>
        public override void Load()
        {
            TermGroupNotificationHandlerBindings();
            Bind<IPostNotificationOperations>().To<PostNotificationOperationsHandler>().InSingletonScope();
            Bind<INotificationConcept>().To<NotificationConcept>().InSingletonScope();
        }

        /// <summary>
        /// Adds bindings for the hub and the insured field changed notification handler.
        /// </summary>
        private void TermGroupNotificationHandlerBindings()
        {
            // The concrete hub is bound to itself as a singleton as well; this is a separate
            // binding from the IHub binding in the hub module, so it does not share that instance.
            Bind<PlanDesignHub>().ToSelf().InSingletonScope();
            // Registers the ShortBus handler the mediator dispatches
            // InsuredFieldChangedNotification to; the alias picks the coverages handler of that
            // name.
            Bind<IAsyncNotificationHandler<InsuredFieldChangedNotification>>().To<InsuredFieldChangedNotificationHandler>().InSingletonScope();
        }
    }
}

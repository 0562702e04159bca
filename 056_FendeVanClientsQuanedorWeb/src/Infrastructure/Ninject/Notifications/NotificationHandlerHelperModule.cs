/*
 * Registers the notification handler helpers in the main kernel, mapping each interface to one
 * implementation as a singleton, so every consumer of a helper shares the same instance.
 */
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications.Helpers;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications
{
    /// <summary>
    /// Ninject module for the notification handler helpers.
    /// </summary>
    public class NotificationHandlerHelperModule : NinjectModule
    {
        /// <summary>
        /// Load the module and its bindings.
        /// </summary>
        public override void Load()
        {
            // Because these bindings live in the main kernel, handlers built in the hub
            // notification child kernel can still resolve them through parent fallback.
            Bind<IRefreshInsuredNotificationHandlerHelper>().To<RefreshInsuredNotificationHandlerHelper>().InSingletonScope();
            Bind<IRefreshCoverageNotificationHandlerHelper>().To<RefreshCoverageNotificationHandlerHelper>().InSingletonScope();
            Bind<IRefreshEntrepriseNotificationHandlerHelper>().To<RefreshEntrepriseNotificationHandlerHelper>().InSingletonScope();
            Bind<IOptionsHelper>().To<OptionsHelper>().InSingletonScope();
        }
    }
}

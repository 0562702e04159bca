using ShortBus;
using Ninject;
using Ninject.Modules;

using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Policies.Common;
using FendeVan.Clients.Quanedor.Web.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Policies
{
    /// <summary>
    /// Ninject module for <see cref="IAsyncNotificationHandler{PolicyFieldChangedNotification}"/> instances.
    /// </summary>
    public class PolicyFieldChangedNotificationHandlerModule : NinjectModule
    {
        /// <summary>
        /// Load the module and its bindings.
        /// </summary>
        public override void Load()
        {
            TermGroupBindings();
        }
        /// <summary>
        /// Adds bindings for <see cref="PolicyFieldChangedNotification"/> instances with the notification name being for the Term Group.
        /// </summary>
        private void TermGroupBindings()
        {
            // The hub argument is resolved through the PlanDesignHub self binding, so it is the
            // same singleton given to other consumers of that binding.
            Bind<IAsyncNotificationHandler<PolicyFieldChangedNotification>>().To< PolicyFieldChangedNotificationHandler>().InSingletonScope()
                .WithConstructorArgument("planDesignHub",
                                         c => c.Kernel.Get<PlanDesignHub>());
        }
    }
}

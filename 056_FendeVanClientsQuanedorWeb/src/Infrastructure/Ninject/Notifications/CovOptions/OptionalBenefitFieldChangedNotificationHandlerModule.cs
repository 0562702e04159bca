/*
 * Registers with Ninject the handler for optional-benefit field-changed notifications, as one
 * shared instance that receives the kernel's PlanDesignHub.
 */
using FendeVan.Clients.Quanedor.Web.Notifications.CovOptions.Common;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CovOptions.Notifications;
using FendeVan.Clients.Quanedor.Web.Hubs;
using Ninject;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.CovOptions
{
    public class OptionalBenefitFieldChangedNotificationHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // The string must match the handler's constructor parameter name for this value to be
            // used; the lambda runs when the singleton is first built.
            Bind<IAsyncNotificationHandler<OptionalBenefitFieldChangedNotification>>()
                .To<OptionalBenefitFieldChangedNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());

        }
    }
}

/*
 * Registers with Ninject the singleton handler for participant field-changed notifications, giving
 * it a fixed product group code and the kernel's PlanDesignHub.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Notifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Participants.Common;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Hubs;
using Ninject;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Notifications.Participants
{
    public class ParticipantFieldChangedNotificationHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // All bindings live in TermGroupBindings; Load only calls it.
            TermGroupBindings();
        }

        private void TermGroupBindings()
        {
            // GroupT is passed as a fixed value, while the hub is resolved lazily; both names must
            // match the handler's constructor parameters.
            Bind<IAsyncNotificationHandler<ParticipantFieldChangedNotification>>()
                .To<ParticipantFieldChangedNotificationHandler>()
                .InSingletonScope()
                .WithConstructorArgument("policyProductGroupCode", PolicyProductGroupCode.GroupT)
                .WithConstructorArgument("planDesignHub", c => c.Kernel.Get<PlanDesignHub>());
        }
    }
}

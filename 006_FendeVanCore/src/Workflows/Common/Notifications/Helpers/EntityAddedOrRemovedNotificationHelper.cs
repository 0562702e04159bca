/*
 * Publishes an EntityAddedOrRemovedNotification to its handlers through the ShortBus mediator,
 * with an awaited entry point and a blocking one that take the same arguments.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Common.Notifications.Helpers
{
    [Bind]
    public class EntityAddedOrRemovedNotificationHelper : IEntityAddedOrRemovedNotificationHelper
    {
        /// <summary>
        /// The mediator that delivers each notification; it comes from the constructor and both
        /// send methods share it.
        /// </summary>
        private readonly IMediator _mediator;

        public EntityAddedOrRemovedNotificationHelper(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Publishes a EntityAddedOrRemovedNotification Async
        /// </summary>
        /// <param name="entityAddedOrRemovedNotification">The notification</param>
        /// <param name="policy">The policy</param>
        public async Task SendEntityAddedOrRemovedNotificationAsync(
            EntityAddedOrRemovedNotification entityAddedOrRemovedNotification,
            Policy policy)
        {
            // The returned task completes when the mediator's NotifyAsync task does, so any
            // exception it raises reaches the caller at this await.
            await _mediator.NotifyAsync(entityAddedOrRemovedNotification);
        }

        /// <summary>
        /// Publishes a EntityAddedOrRemovedNotification Sync
        /// </summary>
        /// <param name="entityAddedOrRemovedNotification">The notification</param>
        /// <param name="policy">The policy</param>
        public void SendEntityAddedOrRemovedNotification(
            EntityAddedOrRemovedNotification entityAddedOrRemovedNotification,
            Policy policy)
        {
            // Delivers through the mediator's synchronous Notify, so this returns only after that
            // call returns.
            _mediator.Notify(entityAddedOrRemovedNotification);
        }
    }
}

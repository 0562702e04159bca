/*
 * Collects notifications in a thread-safe first-in, first-out queue: Add enqueues them and GetAll
 * hands back that queue for reading.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Infrastructure.ShortBus
{
    public class InMemoryNotificationRepository : INotificationRepository
    {
        private readonly ConcurrentQueue<INotification> _notifications;

        public InMemoryNotificationRepository()
        {
            _notifications = new ConcurrentQueue<INotification>();
        }

        public bool StackNotifications { get; set; }

        public void Add(INotification notification)
        {
            _notifications.Enqueue(notification);
        }

        public IEnumerable<INotification> GetAll()
        {
            // Returns the queue itself, not a copy, and removes nothing, so each call sees every
            // notification added so far.
            return _notifications;
        }
    }
}

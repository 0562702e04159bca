/*
 * Notification sent when the pending-portfolio query fails, holding the error messages. Its
 * ConnectionId is inherited.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models.Messages;
using System.Collections.Generic;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Synchronization.Notifications
{
	public class SynchronizationErrorNotification : BaseNotification, INotification
	{
		public IList<Message> Messages { get; set; }
	}
}

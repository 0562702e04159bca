/*
 * Notification sent for each progress step of a portfolio's synchronization, for the connection
 * named in it.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models.Messages;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Synchronization.Notifications
{
	public class SynchronizationProgressNotification : BaseNotification, INotification
	{
		public int PortfolioId { get; set; }
		public Message Message { get; set; }
	}
}

/*
 * Notification that adds a Participant instance to the BaseNotification fields and declares no
 * behaviour of its own.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Participants.Notifications
{
	public class ParticipantFieldChangedNotification : BaseNotification, INotification
	{
		public Participant Participant { get; set; }
	}
}

using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;
using JetBrains.Annotations;

namespace FendeVan.Core.Workflows.Policies.Notifications
{
	/// <summary>
	/// Class <c>PolicyFieldChangedNotification</c> that defines a notification from the policy to the client that is passed to the SignalR connection
	/// </summary>
	public class PolicyFieldChangedNotification : BaseNotification, INotification
	{
		/// <summary>
		/// Gets or sets the policy.
		/// </summary>
		/// <value>The policy.</value>
		public Policy Policy { get; set; }

		public string ModelFieldName { get; set; }

		/// <summary>
		/// Gets or sets the hub information.
		/// </summary>
		/// <value>The hub information.</value>
		[UsedImplicitly]
		public object HubInformation { get; set; }
	}
}

/*
 * Base response shared by the synchronization commands: a status, a single message with its
 * severity, and the inherited message list.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	public class SynchronizationCommandResponse : CommandResponse
	{
		/// <summary>
		/// The synchronize handlers read this status only when Message is empty.
		/// </summary>
		public SynchronizationStatus SyncStatus { get; set; }
		public string Message { get; set; }
		public MessageSeverity Severity { get; set; }

		/// <summary>
		/// Adds a message to the response's messages.
		/// </summary>
		public void Add(FendeVan.Core.Models.Messages.Message message)
		{
			Messages.Add(message);
		}
	}
}

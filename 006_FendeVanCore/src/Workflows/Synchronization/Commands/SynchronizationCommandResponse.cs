using FendeVan.Shared.Infrastructure.Types.Enums;
using FendeVan.Shared.Models.Messages;
using FendeVan.Shared.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	/// <summary>
	/// Base response for sync commands. Message, when set, is sent to the client instead of a
	/// status-derived key.
	/// </summary>
	public class SynchronizationCommandResponse : CommandResponse
	{
		public SynchronizationStatus SyncStatus { get; set; }
		public string Message { get; set; }
		public MessageSeverity Severity { get; set; }
	}
}

/*
 * Request that names one portfolio by its server id.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	public class SyncSetSyncDateCommand : IAsyncRequest<SyncSetSyncDateCommandResponse>
	{
		public int PortfolioServerId { get; set; }
	}
}

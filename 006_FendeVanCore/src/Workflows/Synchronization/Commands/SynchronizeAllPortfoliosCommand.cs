/*
 * Request to synchronize all pending portfolios in concurrent batches.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	public class SynchronizeAllPortfoliosCommand : IAsyncRequest<SynchronizeAllPortfoliosCommandResponse>
	{
		public string ConnectionId { get; set; }
		/// <summary>
		/// Must be greater than zero, because the handler's loop advances by this value.
		/// </summary>
		public int SyncBatchSize { get; set; }
	}
}

/*
 * Data shapes for a progress report: a portfolio id with one message, whose severity and text are
 * both held as strings.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models.Messages;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Synchronization.Information
{
	public class SynchronizationProgressInformation
	{
		public int PortfolioId { get; set; }
		public SynchronizationProgressMessageInformation Message { get; set; }
	}

	public class SynchronizationProgressMessageInformation
	{
		public string Severity { get; set; }
		public string Message { get; set; }
	}
}

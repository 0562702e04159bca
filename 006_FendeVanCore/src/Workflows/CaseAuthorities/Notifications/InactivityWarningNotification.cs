/*
 * Published by the affirm sweep, when enabled, for each recently inactive portfolio.
 */
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.CaseAuthorities.Notifications
{
	public class InactivityWarningNotification : INotification
	{
		public int PortfolioId { get; set; }
	}
}

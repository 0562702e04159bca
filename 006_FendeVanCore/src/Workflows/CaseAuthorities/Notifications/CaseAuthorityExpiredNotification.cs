/*
 * Published by the affirm sweep for each portfolio whose authority expired.
 */
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.CaseAuthorities.Notifications
{
	public class CaseAuthorityExpiredNotification : INotification
	{
		public int PortfolioId { get; set; }
	}
}

/*
 * Notification data naming the portfolio, the insured record and a section selector for a changed
 * insured field.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Insureds.Notifications
{
	public class InsuredFieldChangedNotification : BaseNotification, INotification
	{
		public int PortfolioId { get; set; }
		public Insured Insured { get; set; }
		public string SectionSelector { get; set; }
	}
}

/*
 * Result of deleting a portfolio: its name and whether the delete succeeded.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Portfolios.Common
{
	public class DeletePortfolioInformation
	{
		public string Name { get; set; }

		public bool IsDeleteSuccessful { get; set; }
	}
}


/*
 * Returns the new portfolio's id and a success flag.
 */
namespace FendeVan.Core.Workflows.Persistence.Helpers.Information
{
	public class CopyPortfolioResult
	{
		public int PortfolioId { get; set; }
		public bool Success { get; set; }
	}
}

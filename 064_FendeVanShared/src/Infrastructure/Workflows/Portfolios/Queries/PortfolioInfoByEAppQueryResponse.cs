/*
 * Reply with a case description and a flag for whether the portfolio exists in the snapshot
 * schema.
 */
namespace FendeVan.Shared.Infrastructure.Workflows.Portfolios.Queries
{
    public class PortfolioInfoByEAppQueryResponse
    {
        public string CaseDescription { get; set; }
        public bool PortfolioExistsInSnapshot { get; set; }

    }
}

/*
 * Ids of the portfolio and policy created from a template, with an optional flag.
 */
namespace FendeVan.Core.Workflows.Portfolios.Commands.Common
{
    public class CreatePortfolioFromTemplateResponse
    {
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public bool? OpenedLastYearCase { get; set; }
    }
}

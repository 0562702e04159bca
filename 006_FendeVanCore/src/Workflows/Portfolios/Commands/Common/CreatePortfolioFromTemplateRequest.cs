/*
 * Input for copying a template portfolio into a new one for an agent.
 */
namespace FendeVan.Core.Workflows.Portfolios.Commands.Common
{
    public class CreatePortfolioFromTemplateRequest
    {
        public int TemplatePortfolioId { get; set; }
        public int AgentId { get; set; }
    }
}

/*
 * Defines the request for creating a portfolio from a template portfolio for an agent, and its
 * response, which carries the new portfolio and policy ids on top of CommandResponse.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class CreatePortfolioFromTemplateCommand : IAsyncRequest<CreatePortfolioFromTemplateCommandResponse>
    {
        public int TemplatePortfolioId { get; set; }
        public int AgentId { get; set; }
    }

    public class CreatePortfolioFromTemplateCommandResponse : CommandResponse
    {
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public bool? OpenedLastYearCase { get; set; }
    }
}

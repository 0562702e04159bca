/*
 * Handles AddPortfolioOpeningCommand by passing its agent, policy and portfolio ids to the
 * portfolio opening helper and returning an empty response. The helper does all the work. The
 * handler adds no messages or data, so callers get the same response whatever the helper did,
 * unless the helper throws.
 */
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Shared.Infrastructure.Ninject.BindingDefinitions.Bind]
    public class AddPortfolioOpeningCommandHandler : IAsyncRequestHandler<AddPortfolioOpeningCommand, AddPortfolioOpeningCommandResponse>
    {
        private readonly IPortfolioOpeningCommandHelper _portfolioOpeningCommandHelper;

        public AddPortfolioOpeningCommandHandler(IPortfolioOpeningCommandHelper portfolioOpeningCommandHelper)
        {
            _portfolioOpeningCommandHelper = portfolioOpeningCommandHelper;
        }

        public async Task<AddPortfolioOpeningCommandResponse> HandleAsync(AddPortfolioOpeningCommand command)
        {
            var response = new AddPortfolioOpeningCommandResponse();

            // Argument order is agent, policy, then portfolio, unlike the command's property
            // order; the last argument is always null here.
            await _portfolioOpeningCommandHelper.AddIsOpening(command.AgentId, command.PolicyId, command.PortfolioId, null);

            return response;
        }
    }
}

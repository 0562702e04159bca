/*
 * Handles bulk reassignment by passing both agent ids straight to the portfolio command helper's
 * AssignCases and wrapping its boolean result in the response.
 */
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class AssignPortfoliosCommandHandler : IAsyncRequestHandler<AssignPortfoliosCommand, AssignPortfoliosCommandResponse>
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPortfolioCommandHelper _portfolioCommandHelper;

        public AssignPortfoliosCommandHandler(IPortfolioCommandHelper portfolioCommandHelper)
        {
            _portfolioCommandHelper = portfolioCommandHelper;
        }

        public async Task<AssignPortfoliosCommandResponse> HandleAsync(AssignPortfoliosCommand command)
        {
            // No messages are added here, so callers learn the outcome only from Success, and any
            // exception from the helper propagates.
            return new AssignPortfoliosCommandResponse
            {
                Success = await _portfolioCommandHelper.AssignCases(command.FromAgentId, command.ToAgentId)
            };
        }
    }
}

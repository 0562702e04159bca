/*
 * Handles an AssignPortfolioCommand by first reading the target agent's first and last name from
 * the default schema, then asking the portfolio command helper to assign the listed portfolios to
 * that agent. The agent lookup runs before any assignment, so an unknown AgentId ends the request
 * with an exception and nothing is assigned. The response carries the agent's id and names, and a
 * null result from the helper adds an error message instead of throwing.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Bind]
    public class AssignPortfolioCommandHandler : IAsyncRequestHandler<AssignPortfolioCommand, AssignPortfolioCommandResponse>
    {
        private readonly IPortfolioCommandHelper _portfolioCommandHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        public AssignPortfolioCommandHandler(IPortfolioCommandHelper portfolioCommandHelper, IFendeVanDbContextFactory dbContextFactory)
        {
            _portfolioCommandHelper = portfolioCommandHelper;
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<AssignPortfolioCommandResponse> HandleAsync(AssignPortfolioCommand command)
        {
            var commandResponse = new AssignPortfolioCommandResponse();
            var sharedDbContext = _dbContextFactory.Get(SchemaName.Default);

            // FirstAsync throws when no agent matches rather than returning null, and the
            // projection loads only the two name columns.
            var agentInfo = await sharedDbContext.Agents
                .Where(a => a.AgentId == command.AgentId)
                .Select(a => new
                {
                    a.FirstName,
                    a.LastName
                })
                .FirstAsync();

            commandResponse.AgentId = command.AgentId;
            commandResponse.AgentFirstName = agentInfo.FirstName;
            commandResponse.AgentLastName = agentInfo.LastName;

            var assignPortfolioInformation = await _portfolioCommandHelper
                .AssignListCases(command.PortfolioIds, command.AgentId, command.ConnectedAgent, command.IsHomeOffice);

            // Only null is checked here; the helper's result is otherwise not copied into the
            // response.
            if (assignPortfolioInformation == null)
            {
                commandResponse.Messages.Add(new Message("AssignPortfolio", MessageSeverity.Error, "AssignPortfolioInformationNotFound"));
            }

            return commandResponse;
        }
    }
}

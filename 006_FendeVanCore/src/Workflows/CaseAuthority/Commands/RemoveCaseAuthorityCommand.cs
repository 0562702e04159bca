/*
 * Releases an agent's hold on a portfolio. When AgentId is given, every authority row for that
 * portfolio held by that agent is batch-deleted directly in the database, without going through
 * SaveChanges. Without AgentId nothing is removed. Both handlers return an empty CommandResponse
 * whether or not any row matched.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using Common.Logging;
using EntityFramework.Extensions;
using ShortBus;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CaseAuthority.Commands
{
    public class RemoveCaseAuthorityCommand : IAsyncRequest<CommandResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public int? AgentId { get; set; }
    }

    public class RemoveCaseAuthorityCommandHandler : IAsyncRequestHandler<RemoveCaseAuthorityCommand, CommandResponse>, IRequestHandler<RemoveCaseAuthorityCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public RemoveCaseAuthorityCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        public async Task<CommandResponse> HandleAsync(RemoveCaseAuthorityCommand command)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            
            var returnValue = new CommandResponse();

            // Because the agent must match, a caller cannot release a portfolio held by someone
            // else. A null AgentId returns without touching the table.
            if (command.AgentId.HasValue)
            {
                await dbContext.CaseAuthorities.Where(ca => ca.PortfolioId == command.PortfolioId && ca.AgentId == command.AgentId).DeleteAsync();
            }

            return returnValue;
        }

        /// <summary>
        /// Synchronous twin of HandleAsync; it applies the same AgentId rule and returns the same
        /// empty response.
        /// </summary>
        public CommandResponse Handle(RemoveCaseAuthorityCommand command){

            var dbContext = dbContextFactory.Get(SchemaName.Common);
            
            var returnValue = new CommandResponse();

            if (command.AgentId.HasValue)
            {
                dbContext.CaseAuthorities.Where(ca => ca.PortfolioId == command.PortfolioId && ca.AgentId == command.AgentId).Delete();
            }

            return returnValue;
        }
    }
}

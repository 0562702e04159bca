/*
 * Copies a portfolio between schema-specific contexts. It reads the source IPAPortfolioEx
 * untracked, maps it to a new entity with the command's agent and name, and saves that entity.
 * Then it copies each of the source's policies with NewPolicyFromExistingPolicyCommand, using the
 * new portfolio as parent. Each policy copy is a separate, sequential mediator request, so a
 * failure partway through leaves the portfolio and the earlier copies already saved. Whenever the
 * method reaches its end, the response reports Success as true.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Workflows.Persistence.Commands;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Shared.Infrastructure.Extensions;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Commands
{
    /// <summary>
    /// Copies an IPA portfolio (IPAPortfolioEx) under the given agent and name, then copies each
    /// of its policies into it through NewPolicyFromExistingPolicyCommand.
    /// </summary>
    public class NewPortfolioFromExistingPortfolioCommandHandler : IAsyncRequestHandler<NewPortfolioFromExistingPortfolioCommand, NewPortfolioFromExistingPortfolioCommandResponse>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPortfolioNameHelper _portfolioNameHelper;
        private readonly IMediator _mediator;

        public NewPortfolioFromExistingPortfolioCommandHandler(IPersistenceHelper persistenceHelper, IPortfolioNameHelper portfolioNameHelper, IMediator mediator)
        {
            _persistenceHelper = persistenceHelper;
            _portfolioNameHelper = portfolioNameHelper;
            _mediator = mediator;
        }

        public async Task<NewPortfolioFromExistingPortfolioCommandResponse> HandleAsync(NewPortfolioFromExistingPortfolioCommand command)
        {
            var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(command.SourceSchema);
            // With proxy creation off, Entity Framework returns plain entity instances rather than
            // dynamic proxy subclasses for queries on the source context.
            sourceDbContext.Configuration.ProxyCreationEnabled = false;
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(command.DestinationSchema);

            // AsNoTracking keeps the source context from tracking this entity. FirstOrDefaultAsync
            // returns null when no IPAPortfolioEx has this id.
            var sourcePortfolioEntity = await sourceDbContext.Portfolios.OfType<IPAPortfolioEx>().AsNoTracking()
                .FirstOrDefaultAsync(p => p.PortfolioId == command.PortfolioId);

            var destinationPortfolioEntity = command.MappingEngine.Map<IPAPortfolioEx>(sourcePortfolioEntity);
            destinationPortfolioEntity.AgentId = command.AgentId;
            // The persistence map leaves the business card out; the copy keeps the source's card.
            destinationPortfolioEntity.BusinessCardId = sourcePortfolioEntity.BusinessCardId;
            // The command's description is used unless it is null, so an empty string is kept as
            // the name and only null falls back to the default name.
            destinationPortfolioEntity.Name = command.PortfolioDescription ?? _portfolioNameHelper.GetDefaultName();

            destinationDbContext.Portfolios.Add(destinationPortfolioEntity);
            // Saved before the policies are copied, so that PortfolioId holds the stored key when
            // it is passed below as ParentPortfolioId.
            await destinationDbContext.SaveChangesAsync(false);

            // Only the ids are loaded. Each copy is handed the id together with both schemas and
            // the shared mapping engine.
            var policyIds = await sourceDbContext.Policies.Where(p => p.PortfolioId == command.PortfolioId).Select(p => p.PolicyId).ToListAsync();
            foreach (var policyId in policyIds)
            {
                // Each copy is awaited before the next begins, so policies are copied one at a
                // time.
                await _mediator.RequestThrowAsync(new NewPolicyFromExistingPolicyCommand
                {
                    MappingEngine = command.MappingEngine,
                    ParentPortfolioId = destinationPortfolioEntity.PortfolioId,
                    PolicyId = policyId,
                    SourceSchema = command.SourceSchema,
                    DestinationSchema = command.DestinationSchema
                });
            }

            return new NewPortfolioFromExistingPortfolioCommandResponse
            {
                PortfolioId = destinationPortfolioEntity.PortfolioId,
                Success = true
            };
        }
    }
}

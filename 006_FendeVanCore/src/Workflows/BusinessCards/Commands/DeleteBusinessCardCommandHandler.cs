/*
 * Deletes one of an agent's business cards while keeping the agent with at least one card and a
 * default. It refuses to delete the last card and can promote a caller-chosen card to default.
 * Portfolios in both the main and the snapshot database are moved from the deleted card to that
 * new default. After saving, if no default remains, another remaining card is promoted. When
 * main-database portfolios used the deleted card and a connection id is given, a
 * BusinessCardChangedNotification is published through the mediator.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.BusinessCards.Commands;
using FendeVan.Core.Workflows.BusinessCards.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Commands
{
    [Bind]
    public class DeleteBusinessCardCommandHandler : IAsyncRequestHandler<DeleteBusinessCardCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public DeleteBusinessCardCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(DeleteBusinessCardCommand command)
        {
            var commandResponse = new CommandResponse();
            var dbContext = _dbContextFactory.Get();

            // Do not delete the last business card
            if (await dbContext.BusinessCards.CountAsync(i => i.AgentId == command.AgentId) == 1)
            {
                // The count covers all of the agent's cards regardless of which one is requested,
                // so an agent with exactly one card always gets this message key and nothing is
                // changed.
                commandResponse.Messages.Add(new Message("ErrorDeletingLastBusinessCard", MessageSeverity.Error));
                return commandResponse;
            }

            // If no card of this agent has the requested id, nothing happens and an empty response
            // without messages is returned.
            BusinessCard businessCardToDelete = await dbContext.BusinessCards.FirstOrDefaultAsync(i => i.AgentId == command.AgentId && i.BusinessCardId == command.BusinessCardId);
            if (businessCardToDelete != null)
            {
                BusinessCard newDefaultCard = null;
                if (command.NewDefaultBusinessCardId.HasValue)
                {
                    // An id that matches none of the agent's cards is ignored: no default flag
                    // changes and portfolios keep their card id.
                    newDefaultCard = await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.AgentId == command.AgentId && b.BusinessCardId == command.NewDefaultBusinessCardId);
                    if (newDefaultCard != null)
                    {
                        // Every other default of the agent is cleared so that only the chosen card
                        // is marked default. These changes are saved later together with the
                        // removal.
                        foreach (var businessCard in await dbContext.BusinessCards.Where(b => b.AgentId == command.AgentId && b.DefaultCard && b.BusinessCardId != newDefaultCard.BusinessCardId).ToListAsync())
                        {
                            businessCard.DefaultCard = false;
                        }

                        newDefaultCard.DefaultCard = true;
                    }
                }
                
                // Portfolios also live in a separate snapshot context, which tracks its own
                // entities and needs its own SaveChanges.
                var dbContextSnapshot = _dbContextFactory.Get<ISnapshotDbContext>();

                var casesToUpdateCommon = await dbContext.Portfolios.Where(c => c.BusinessCardId == businessCardToDelete.BusinessCardId).ToListAsync();
                var casesToUpdateSnapshot = await dbContextSnapshot.Portfolios.Where(c => c.BusinessCardId == businessCardToDelete.BusinessCardId).ToListAsync();

                foreach (Models.Portfolio caseEntity in casesToUpdateCommon.Concat(casesToUpdateSnapshot))
                {
                    // Without a new default card, the portfolios' card ids are left as they are.
                    if (newDefaultCard != null)
                    {
                        caseEntity.BusinessCardId = newDefaultCard.BusinessCardId;
                    }
                }

                dbContext.BusinessCards.Remove(businessCardToDelete);

                // The two contexts are saved in separate calls, snapshot first.
                await dbContextSnapshot.SaveChangesAsync();
                await dbContext.SaveChangesAsync();

                // Runs after the save, so the deleted card is already gone. If it was the only
                // default and no new one was chosen, no default is found here.
                bool defaultBusinessCardExists = await dbContext.BusinessCards.AnyAsync(b => b.AgentId == command.AgentId && b.DefaultCard && b.BusinessCardId != command.BusinessCardId);

                BusinessCard businessCardDefault = await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.AgentId == command.AgentId && b.DefaultCard && b.BusinessCardId != command.BusinessCardId);

                if (!defaultBusinessCardExists)
                {
                    // Promotes whichever remaining card the database returns first, since no
                    // ordering is applied. One always exists because the count check required at
                    // least two cards.
                    newDefaultCard = await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.AgentId == command.AgentId && b.BusinessCardId != command.BusinessCardId);

                    if (newDefaultCard != null)
                    {
                        newDefaultCard.DefaultCard = true;
                        businessCardDefault = newDefaultCard;
                        
                        await dbContext.SaveChangesAsync();
                    }
                }

                // Only portfolios from the main context decide whether to notify. The notification
                // carries the agent's default card as settled by the steps above.
                if (casesToUpdateCommon.Count != 0 && !string.IsNullOrWhiteSpace(command.ConnectionId))
                {
                    await _mediator.NotifyAsync(new BusinessCardChangedNotification
                    {
                        BusinessCard = businessCardDefault,
                        ConnectionId = command.ConnectionId
                    });
                }
            }

            return commandResponse;
        }
    }
}

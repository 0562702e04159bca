/*
 * Deletes one of an agent's business cards while making sure the agent still has a default card.
 * HandleAsync loads all of the agent's cards and refuses the deletion when the card is missing or
 * is the only one. It then clears the card from every portfolio in both the main and snapshot
 * contexts, removes it, and chooses and flags a new default. If the command's portfolio pointed at
 * the deleted card, that portfolio gets the new default. When a connection id is present, a
 * notification is sent after both contexts are saved.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.BusinessCards.Commands;
using FendeVan.Core.Workflows.BusinessCards.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using Ninject.Extensions.Logging;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Commands.TalbeRio
{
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
            CommandResponse commandResponse = new CommandResponse();

            IFendeVanDbContext dbContext = _dbContextFactory.Get();
            ISnapshotDbContext dbContextSnapshot = _dbContextFactory.Get<ISnapshotDbContext>();

            var caseBusinessCardDeleted = false;

            var agentBusinessCards = await dbContext.BusinessCards.Where(i => i.AgentId == command.AgentId).ToListAsync();
            var businessCardToDelete = agentBusinessCards.FirstOrDefault(i => i.BusinessCardId == command.BusinessCardId);

            // A card that does not belong to the agent and an agent with fewer than two cards both
            // end here with the same error message, and nothing is changed.
            if (agentBusinessCards.Count() < 2 || businessCardToDelete == null)
            {
                commandResponse.Messages.Add(new Message("ErrorDeletingLastBusinessCard", MessageSeverity.Error));

                return commandResponse;
            }

            // FirstAsync throws when a PortfolioId is given but no portfolio matches. With no
            // PortfolioId, dbCase stays null, so the null-conditional comparison below is false.
            var dbCase = command.PortfolioId != null ? await dbContext.Portfolios.FirstAsync(c => c.PortfolioId == command.PortfolioId) : null;

            if (dbCase?.BusinessCardId == command.BusinessCardId)
            {
                caseBusinessCardDeleted = true;
            }

            // Portfolios are detached before the card is removed, so no portfolio in either
            // context is left referencing it.
            await RemoveBusinessCardFromAllCases(dbContext, dbContextSnapshot, businessCardToDelete);

            dbContext.BusinessCards.Remove(businessCardToDelete);

            // Nothing has been saved yet, so this reload can still return the card being removed.
            // SetNewDefaultBusinessCard excludes command.BusinessCardId both when it chooses the
            // default and when it clears flags.
            agentBusinessCards = await dbContext.BusinessCards.Where(i => i.AgentId == command.AgentId).ToListAsync();

            var businessCardDefault = await SetNewDefaultBusinessCard(command, agentBusinessCards.AsQueryable());

            if (caseBusinessCardDeleted)
            {
                dbCase.BusinessCard = businessCardDefault;
            }

            // The snapshot portfolio changes are written first. The card removal, the default
            // flags and the case reassignment go out in the second save.
            await dbContextSnapshot.SaveChangesAsync();

            await dbContext.SaveChangesAsync();

            if (caseBusinessCardDeleted)
            {
                await NotifyBusinessCardChanged(command, businessCardDefault);
            }

            return commandResponse;
        }

        /// <summary>
        /// Finds every portfolio in each context that references the card and clears both the
        /// navigation property and the foreign key. The changes are only tracked here and are
        /// written by the caller's saves.
        /// </summary>
        private async Task RemoveBusinessCardFromAllCases(IFendeVanDbContext dbContext,
            IFendeVanDbContext dbContextSnapshot, Core.Models.BusinessCard businessCardToDelete)
        {
            var casesToUpdateCommon = await dbContext.Portfolios.Where(c => c.BusinessCardId == businessCardToDelete.BusinessCardId)
                    .ToListAsync();
            var casesToUpdateSnapshot = await dbContextSnapshot.Portfolios.Where(c => c.BusinessCardId == businessCardToDelete.BusinessCardId)
                .ToListAsync();

            foreach (var portfolio in casesToUpdateCommon.Concat(casesToUpdateSnapshot))
            {
                portfolio.BusinessCard = null;
                portfolio.BusinessCardId = null;
            }
        }

        /// <summary>
        /// Uses the requested id when one is given, otherwise another card already flagged default,
        /// otherwise the first other card. Example: with cards 1 (default), 2 and 3, deleting 1
        /// with no requested id finds no other default and falls back to 2. It then clears the flag
        /// on 3 and flags 2. If the requested id is not among the cards, it returns null and
        /// changes no flags.
        /// </summary>
        private async Task<Core.Models.BusinessCard> SetNewDefaultBusinessCard(DeleteBusinessCardCommand command,
            IQueryable<Core.Models.BusinessCard> businessCards)
        {
            Core.Models.BusinessCard businessCardDefault;

            if (command.NewDefaultBusinessCardId != null)
            {
                businessCardDefault = businessCards.FirstOrDefault(b => b.BusinessCardId == command.NewDefaultBusinessCardId);
            }
            else
            {
                businessCardDefault = businessCards.FirstOrDefault(b => b.DefaultCard && b.BusinessCardId != command.BusinessCardId) ??
                                      businessCards.FirstOrDefault(b => b.BusinessCardId != command.BusinessCardId);
            }

            if (businessCardDefault == null)
            {
                return null;
            }

            foreach (var businessCard in businessCards.Where(b => b.BusinessCardId != businessCardDefault.BusinessCardId && b.BusinessCardId != command.BusinessCardId))
            {
                businessCard.DefaultCard = false;
            }

            businessCardDefault.DefaultCard = true;

            return businessCardDefault;
        }

        /// <summary>
        /// No notification is sent without a connection id. Otherwise the notification carries the
        /// card that replaced the deleted one on the case.
        /// </summary>
        private async Task NotifyBusinessCardChanged(DeleteBusinessCardCommand command, Core.Models.BusinessCard businessCardDefault)
        {
            if (string.IsNullOrWhiteSpace(command.ConnectionId))
            {
                return;
            }

            await _mediator.NotifyAsync(new BusinessCardChangedNotification
            {
                BusinessCard = businessCardDefault,
                ConnectionId = command.ConnectionId
            });
        }
    }
}

/*
 * Handles the request to point a portfolio at a business card: it loads the portfolio and the card
 * from the default schema, stores the card id on the portfolio and saves. After saving, it
 * publishes a BusinessCardChangedNotification through the mediator, but only when the caller
 * supplied a connection id. Every path returns an empty CommandResponse.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Portfolios.Notifications;
using System.Data.Entity;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class SetPortfolioBusinessCardCommand : IAsyncRequest<CommandResponse>
    {
        public int BusinessCardId { get; set; }
        public int PortfolioId { get; set; }
        /// <summary>
        /// Optional. When blank, no change notification is published.
        /// </summary>
        public string ConnectionId { get; set; }
    }

    [Bind]
    public class SetPortfolioBusinessCardCommandHandler : IAsyncRequestHandler<SetPortfolioBusinessCardCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public SetPortfolioBusinessCardCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        public async Task<CommandResponse> HandleAsync(SetPortfolioBusinessCardCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.DatabaseDefault);

            // If no portfolio matches, the handler returns a plain response without touching the
            // database, so the caller cannot tell this case from success.
            var caseEntity = await dbContext.Portfolios.FirstOrDefaultAsync(c => c.PortfolioId == command.PortfolioId);
            if (caseEntity == null)
            {
                return new CommandResponse();
            }

            // The card is loaded only so it can go into the notification. The id below is assigned
            // whether or not a row was found.
            var businessCardEntity = await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.BusinessCardId == command.BusinessCardId);

            caseEntity.BusinessCardId= command.BusinessCardId;

            // Saving before notifying means listeners are told only after the new card id is
            // persisted.
            await dbContext.SaveChangesAsync();

            if (!string.IsNullOrWhiteSpace(command.ConnectionId))
            {
                await _mediator.NotifyAsync(new Core.Workflows.BusinessCards.Notifications.BusinessCardChangedNotification()
                {
                     BusinessCardId = command.BusinessCardId,
                     BusinessCard = businessCardEntity,
                     ConnectionId= command.ConnectionId
                });
            }

            return new CommandResponse();
        }
    }
}

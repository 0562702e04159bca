/*
 * Creates or updates a business card from the command's card information and keeps the agent's
 * default card consistent. HandleAsync loads the optional portfolio and the card, then copies the
 * incoming values onto the entity. It stops with IsValid false if validation finds errors.
 * Otherwise it settles the default flags, adds a new card, and attaches the card to the portfolio
 * only if the portfolio has none. It then saves once and notifies the caller's connection only
 * when the portfolio ends up pointing at this card.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.BusinessCards.Common;
using FendeVan.Core.Workflows.BusinessCards.Notifications;
using FendeVan.Core.Workflows.BusinessCards.Queries;
using Ninject.Extensions.Logging;
using ShortBus;


namespace FendeVan.Core.Workflows.BusinessCards.Commands.TalbeRio
{
    public class SaveBusinessCardCommandHandler : IAsyncRequestHandler<SaveBusinessCardCommand, SaveBusinessCardCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly IValidationHelper _validationHelper;

        private readonly IMediator _mediator;

        public SaveBusinessCardCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IValidationHelper validationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _validationHelper = validationHelper;
        }

        [Logging]
        public async Task<SaveBusinessCardCommandResponse> HandleAsync(SaveBusinessCardCommand command)
        {
            SaveBusinessCardCommandResponse commandResponse = new SaveBusinessCardCommandResponse();
            IFendeVanDbContext dbContext = _dbContextFactory.Get();

            // FirstAsync throws when a PortfolioId is given but not found. Without a PortfolioId,
            // no portfolio is attached or notified.
            var portfolioEntity = command.PortfolioId != null ? await dbContext.Portfolios.FirstAsync(c => c.PortfolioId == command.PortfolioId) : null;

            var businessCardEntity = await GetBusinessCard(dbContext, command);

            // Only an update whose card id does not exist reaches this point. The response keeps
            // its default values and nothing is saved.
            if (businessCardEntity == null)
            {
                return commandResponse;
            }

            // AutoMapper copies the incoming fields onto the new or tracked entity, so the
            // validation below checks the merged values.
            Mapper.Map(command.BusinessCardInformation, businessCardEntity);

            commandResponse.ValidationMessages.AddRange(
                await _validationHelper.ValidateEntityAsync(businessCardEntity, EntityType.BusinessCard, RuleSetList.SaveBusinessCardValidationRules));

            if (commandResponse.ValidationMessages.HasErrors())
            {
                // On failure, the id echoes the incoming card information, because nothing was
                // saved.
                commandResponse.BusinessCardId = command.BusinessCardInformation.BusinessCardId;
                commandResponse.IsValid = false;

                return commandResponse;
            }

            await SetDefaultBusinessCard(dbContext, command, businessCardEntity);

            if (command.IsNew)
            {
                dbContext.BusinessCards.Add(businessCardEntity);
            }

            // An existing portfolio card is never replaced; only a portfolio with no card picks up
            // the saved one.
            if (portfolioEntity != null && portfolioEntity.BusinessCard == null)
            {
                portfolioEntity.BusinessCard = businessCardEntity;
            }

            await dbContext.SaveChangesAsync();

            await NotifyBusinessCardChanged(command, portfolioEntity, businessCardEntity);

            // This is read after SaveChangesAsync, so a new card reports the key it holds after
            // the save.
            commandResponse.BusinessCardId = businessCardEntity.BusinessCardId;
            commandResponse.IsNew = command.IsNew;
            commandResponse.IsValid = true;

            return commandResponse;
        }

        /// <summary>
        /// A new card starts as an empty entity. An existing card is looked up by the id in the
        /// card information and can come back null.
        /// </summary>
        private async Task<Core.Models.BusinessCard> GetBusinessCard(IFendeVanDbContext dbContext, SaveBusinessCardCommand command)
        {
            return
                command.IsNew
                    ? new Core.Models.BusinessCard()
                    : await dbContext.BusinessCards.FirstOrDefaultAsync(
                        b => b.BusinessCardId == command.BusinessCardInformation.BusinessCardId);
        }

        /// <summary>
        /// Looks up the agent's other default card, excluding this card's id. If this card is
        /// flagged default, the other card loses its flag and the agent's portfolios with no card
        /// get this card's id. If this card is not flagged and no other default exists, this card
        /// is flagged anyway. For example, an agent saving a first card with DefaultCard false
        /// still ends up with that card as default.
        /// </summary>
        private async Task SetDefaultBusinessCard(IFendeVanDbContext dbContext, SaveBusinessCardCommand command,
            Core.Models.BusinessCard businessCardEntity)
        {
            Core.Models.BusinessCard oldDefaultBusinessCard = await dbContext.BusinessCards
                .FirstOrDefaultAsync(b => b.AgentId == command.BusinessCardInformation.AgentId
                    && b.DefaultCard
                    && b.BusinessCardId != command.BusinessCardInformation.BusinessCardId);

            var oldDefaultBusinessCardExists = oldDefaultBusinessCard != null;

            if (businessCardEntity.DefaultCard)
            {
                if (oldDefaultBusinessCardExists)
                {
                    oldDefaultBusinessCard.DefaultCard = false;
                }

                await dbContext.Portfolios
                    .Where(c => c.AgentId == command.BusinessCardInformation.AgentId && c.BusinessCardId == null)
                    .ForEachAsync(c => c.BusinessCardId = businessCardEntity.BusinessCardId);
            }
            else if (!oldDefaultBusinessCardExists)
            {
                businessCardEntity.DefaultCard = true;
            }
        }

        /// <summary>
        /// Skips the notification when there is no connection id or no portfolio. It also skips it
        /// when the portfolio points at a different card, such as one it already had before this
        /// save.
        /// </summary>
        private async Task NotifyBusinessCardChanged(SaveBusinessCardCommand command, Portfolio portfolioEntity, Core.Models.BusinessCard businessCardEntity)
        {
            if (string.IsNullOrWhiteSpace(command.ConnectionId) || portfolioEntity == null || portfolioEntity.BusinessCardId != businessCardEntity.BusinessCardId)
            {
                return;
            }

            await _mediator.NotifyAsync(new BusinessCardChangedNotification
            {
                BusinessCardId = businessCardEntity.BusinessCardId,
                BusinessCard = businessCardEntity,
                ConnectionId = command.ConnectionId
            });
        }
    }
}

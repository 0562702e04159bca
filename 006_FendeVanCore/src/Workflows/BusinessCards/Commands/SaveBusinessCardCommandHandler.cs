/*
 * Saves a new or existing business card, validates it, keeps the agent's default card consistent
 * and links the card to a portfolio. HandleAsync loads the optional portfolio and the card, maps
 * the command's information onto the card and runs the SaveBusinessCard rule set; on errors it
 * stops with IsValid false before anything is saved. Otherwise SetDefaultBusinessCard adjusts
 * default flags and portfolio links, a new card is added, and a portfolio without a card receives
 * this one; a single SaveChanges then commits everything. A change notification follows only for a
 * given portfolio and connection whose card is the saved one. The protected virtual helpers let
 * subclasses change lookup, default handling and notification.
 */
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
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.BusinessCards.Notifications;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Commands
{
    [Bind]
    public class SaveBusinessCardCommandHandler : IAsyncRequestHandler<SaveBusinessCardCommand, SaveBusinessCardCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IValidationHelper _validationHelper;
        private readonly IMediator _mediator;

        public SaveBusinessCardCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IValidationHelper validationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _validationHelper = validationHelper;
        }

        [Logging]
        public async Task<SaveBusinessCardCommandResponse> HandleAsync(SaveBusinessCardCommand command)
        {
            var commandResponse = new SaveBusinessCardCommandResponse();
            var dbContext = _dbContextFactory.Get();

            // FirstAsync throws when the given PortfolioId matches no portfolio. Without an id the
            // portfolio stays null, so nothing is linked or notified.
            Models.Portfolio portfolioEntity = command.PortfolioId.HasValue ? await dbContext.Portfolios.FirstAsync(c => c.PortfolioId == command.PortfolioId) : null;
            BusinessCard businessCardEntity = await GetBusinessCard(dbContext, command);

            // A missing existing card is not reported as an error: the response is returned with
            // its default values and nothing is saved.
            if (businessCardEntity == null)
            {
                return commandResponse;
            }
            
            // Mapping happens before validation so the rules see the incoming values. On failure
            // the tracked entity is changed only in memory and never saved.
            Mapper.Map(command.BusinessCardInformation, businessCardEntity);

            commandResponse.ValidationMessages.AddRange(await _validationHelper.ValidateEntityAsync(businessCardEntity, EntityType.BusinessCard, RuleSetList.SaveBusinessCardValidationRules));
            
            if (commandResponse.ValidationMessages.HasErrors())
            {
                // Echoes the requested id so the caller can tell which card failed.
                commandResponse.BusinessCardId = command.BusinessCardInformation.BusinessCardId;
                commandResponse.IsValid = false;
                
                return commandResponse;
            }

            // Must run before SaveChanges so default-flag changes and portfolio links are
            // committed together with the card.
            await SetDefaultBusinessCard(dbContext, command, businessCardEntity);

            if (command.IsNew)
            {
                dbContext.BusinessCards.Add(businessCardEntity);
            }

            // A card already on the portfolio is kept; only a portfolio without a card gets the
            // saved one.
            if (portfolioEntity != null && portfolioEntity.BusinessCard == null)
            {
                portfolioEntity.BusinessCard = businessCardEntity;
            }

            await dbContext.SaveChangesAsync();

            if (portfolioEntity != null)
            {
                // Passes the portfolio's card, which differs from the saved card when the
                // portfolio already had another one; NotifyBusinessCardChanged then sends nothing.
                await NotifyBusinessCardChanged(command, portfolioEntity, portfolioEntity.BusinessCard);
            }
            else
            {
                // portfolioEntity is null on this path, so the helper returns without sending
                // anything.
                await NotifyBusinessCardChanged(command, portfolioEntity, businessCardEntity);
            }

            commandResponse.BusinessCardId = businessCardEntity.BusinessCardId;
            commandResponse.IsNew = command.IsNew;
            commandResponse.IsValid = true;
            
            return commandResponse;
        }

        protected virtual async Task<BusinessCard> GetBusinessCard(IFendeVanDbContext dbContext, SaveBusinessCardCommand command)
        {
            if (command.IsNew)
            {
                // A new, untracked card; HandleAsync adds it to the context only after validation
                // passes.
                return new BusinessCard();
            }
            
            // we are calling first or default because a previous agent could have claimed the first business card and deleted it
            BusinessCard businessCardEntity = await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.BusinessCardId == command.BusinessCardInformation.BusinessCardId);

            // Null when no card has that id, which HandleAsync treats as nothing to save.
            return businessCardEntity;
        }

        protected virtual async Task SetDefaultBusinessCard(IFendeVanDbContext dbContext, SaveBusinessCardCommand command, BusinessCard businessCardEntity)
        {
            // Looks for another default card of the same agent, excluding the card being saved so
            // it does not find itself.
            BusinessCard defaultBusinessCardEntity =
                await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.AgentId == command.BusinessCardInformation.AgentId &&
                                                                       b.DefaultCard &&
                                                                       b.BusinessCardId != command.BusinessCardInformation.BusinessCardId);

            bool defaultExists = defaultBusinessCardEntity != null;

            // If the saved card is marked default, the previous default is cleared and the agent's
            // portfolios without a card are pointed at it. Otherwise, if the agent has no other
            // default, the saved card becomes default. Example: an agent's first card saved with
            // DefaultCard false finds no default here and is set to true.
            if (businessCardEntity.DefaultCard)
            {
                if (defaultExists)
                {
                    defaultBusinessCardEntity.DefaultCard = false;
                }

                // ForEachAsync loads the matching portfolios and changes them in the tracked
                // context. They are written by HandleAsync's SaveChanges.
                await dbContext.Portfolios
                    .Where(c => c.AgentId == command.BusinessCardInformation.AgentId && c.BusinessCardId == null)
                    .ForEachAsync(c =>
                    {
                        c.BusinessCardId = businessCardEntity.BusinessCardId;
                    });
            }
            else
            {
                if (!defaultExists)
                {
                    businessCardEntity.DefaultCard = true;
                }
            }
        }

        protected virtual async Task NotifyBusinessCardChanged(SaveBusinessCardCommand command, Models.Portfolio portfolioEntity, BusinessCard businessCardEntity)
        {
            // Nothing is sent without a connection id or a portfolio.
            if (string.IsNullOrWhiteSpace(command.ConnectionId) || portfolioEntity == null)
            {
                return;
            }

            // Sends only when the card passed in has the id of the card the command saved.
            if (businessCardEntity.BusinessCardId == command.BusinessCardInformation.BusinessCardId)
            {
                await _mediator.NotifyAsync(new BusinessCardChangedNotification
                {
                    BusinessCardId = businessCardEntity.BusinessCardId,
                    BusinessCard = businessCardEntity,
                    ConnectionId = command.ConnectionId
                });
            }
        }
    }
}

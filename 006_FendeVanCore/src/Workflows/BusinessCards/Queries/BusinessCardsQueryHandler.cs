/*
 * Lists every business card an agent owns, sorted by last name and then first name, and flags
 * which card should show as current for an optional portfolio. The agent is checked first, and if
 * it is missing an error message is returned with no list. A given portfolio supplies only its
 * card id and its owner. These two values decide the CurrentCard flag in the final projection.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.BusinessCards.Common;
using FendeVan.Core.Workflows.BusinessCards.Queries;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Queries
{
    [Bind]
    public class BusinessCardsQueryHandler : IAsyncRequestHandler<BusinessCardsQuery, BusinessCardsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public BusinessCardsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<BusinessCardsQueryResponse> HandleAsync(BusinessCardsQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Main);

            var dbAgent = await dbContext
                .Agents
                .FirstOrDefaultAsync(i => i.AgentId == query.AgentId);

            var businessCardsQueryResponse = new BusinessCardsQueryResponse();

            if (dbAgent == null)
            {
                businessCardsQueryResponse.Messages.Add(new Message("ErrorOnBusinessCardsQuery", MessageSeverity.Error, "DbAgentNotFound"));
                return businessCardsQueryResponse;
            }

            // These defaults mean there is no portfolio override, so every card's CurrentCard
            // falls back to its own DefaultCard flag.
            var caseBusinessCardId = default(int?);
            var caseBelongsToCurrentAgent = false;

            // A null PortfolioId and a PortfolioId of 0 both count as no portfolio, so no lookup
            // is made.
            if (query.PortfolioId != null && query.PortfolioId != 0)
            {
                var caseInfo = await dbContext.Portfolios
                    .Where(i => i.PortfolioId == query.PortfolioId)
                    .Select(c => new { c.BusinessCardId, c.AgentId })
                    .FirstOrDefaultAsync();

                if (caseInfo != null)
                {
                    caseBusinessCardId = caseInfo.BusinessCardId;
                    // A portfolio owned by a different agent leaves the override off, so its card
                    // choice has no effect on this agent's list.
                    caseBelongsToCurrentAgent = caseInfo.AgentId == dbAgent.AgentId;
                }
            }

            // PortfolioId is echoed back as given, even when it was 0 or matched no portfolio.
            businessCardsQueryResponse.PortFolioId = query.PortfolioId;

            // Example: if this agent owns the portfolio and its card is 7, only card 7 gets
            // CurrentCard true, even when another card is the default. If the portfolio has no
            // card, belongs to someone else or was not found, CurrentCard equals DefaultCard. An
            // agent with no cards gets an empty list, not an error.
            var caseBusinessCards = await dbContext.BusinessCards
                .Where(b => b.AgentId == dbAgent.AgentId)
                .OrderBy(b => b.LastName)
                .ThenBy(b => b.FirstName)
                .Select(businessCard => new BusinessCardMiniInformation
                {
                    BusinessCardId = businessCard.BusinessCardId,
                    FirstName = businessCard.FirstName,
                    LastName = businessCard.LastName,
                    CurrentCard = caseBusinessCardId != null && caseBelongsToCurrentAgent ? businessCard.BusinessCardId == caseBusinessCardId : businessCard.DefaultCard,
                    DefaultCard = businessCard.DefaultCard
                })
                .ToListAsync();

            businessCardsQueryResponse.BusinessCards = caseBusinessCards;

            return businessCardsQueryResponse;
        }
    }
}

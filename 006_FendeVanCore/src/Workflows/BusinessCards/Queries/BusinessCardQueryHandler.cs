/*
 * Looks up one business card and returns a copy of its fields in a BusinessCardQueryResponse. As a
 * ShortBus async request handler, it gets a Main-schema context from the factory on each call. The
 * card is found either by its own id or through the portfolio it is attached to. When no card is
 * found, the response carries an error message instead of a card, and no exception is thrown.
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
    public class BusinessCardQueryHandler : IAsyncRequestHandler<BusinessCardQuery, BusinessCardQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public BusinessCardQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<BusinessCardQueryResponse> HandleAsync(BusinessCardQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Main);
            var queryResponse = new BusinessCardQueryResponse();

            // A supplied BusinessCardId takes priority and PortfolioId is then ignored. Only when
            // the id is absent is the card read through the portfolio's BusinessCard navigation,
            // which yields null if the portfolio does not exist or has no card.
            var businessCard = query.BusinessCardId.HasValue
                ? await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.BusinessCardId == query.BusinessCardId)
                : await dbContext.Portfolios.Where(p => p.PortfolioId == query.PortfolioId).Select(p => p.BusinessCard).FirstOrDefaultAsync();

            // Either branch above can return null. In that case BusinessCard stays unset, so
            // callers must check Messages to tell a miss from a success.
            if (businessCard == null)
            {
                queryResponse.Messages.Add(new Message("ErrorOnBusinessCardQuery", MessageSeverity.Error, "BusinessCardNotFound"));
                return queryResponse;
            }

            // Fields are copied one by one into a separate BusinessCardInformation, so the entity
            // itself is never returned. A new card column needs a matching line here.
            queryResponse.BusinessCard = new BusinessCardInformation
            {
                BusinessCardId = businessCard.BusinessCardId,
                AgentId = businessCard.AgentId,
                FirstName = businessCard.FirstName,
                LastName = businessCard.LastName,
                DefaultCard = businessCard.DefaultCard,
                Title = businessCard.Title,
                BusinessPhone = businessCard.BusinessPhone,
                BusinessPhoneExt = businessCard.BusinessPhoneExt,
                CellPhone = businessCard.CellPhone,
                Company = businessCard.Company,
                Email = businessCard.Email,
                AddressLine1 = businessCard.AddressLine1,
                AddressLine2 = businessCard.AddressLine2,
                City = businessCard.City,
                PostalCode = businessCard.PostalCode,
                Jurisdiction = businessCard.Jurisdiction,
                Fax = businessCard.Fax
            };

            return queryResponse;
        }
    }
}

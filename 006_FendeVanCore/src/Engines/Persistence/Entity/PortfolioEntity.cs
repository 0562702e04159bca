/*
 * Copies one portfolio into the context as an upsert. When the destination is the Local schema and
 * the portfolio has no business card, the agent's default card is looked up through the mediator
 * first and written onto the source object itself.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.BusinessCards.Queries;
using ShortBus;
using System.Data.Entity.Migrations;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class PortfolioEntity : IEntityPersistence<Portfolio>
    {
        /// <summary>
        /// This is used only to send the default business card query.
        /// </summary>
        private readonly IMediator _mediator;
        public PortfolioEntity(IMediator mediator)
        {
            _mediator = mediator;
        }

        public async Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, Portfolio source, bool preserveDates = false)
        {
            if (source != null)
            {
                // The card lookup happens only for Local. Other schemas copy BusinessCardId as it
                // is, even when it is null.
                if (destinationSchemaName == SchemaName.Local)
                {
                    if (!source.BusinessCardId.HasValue)
                    {
                        var response = await _mediator.RequestAsync(new DefaultBusinessCardQuery { AgentId = source.AgentId });

                        // If the agent has no default card, BusinessCardId stays empty and the
                        // portfolio is saved without one.
                        if (response.Data.BusinessCard != null)
                        {
                            source.BusinessCardId = response.Data.BusinessCard.BusinessCardId;
                        }
                    }
                }

                // The copy is mapped once the card is set on source, so it carries that card.
                dbContext.Portfolios.AddOrUpdate(Mapper.Map<Portfolio>(source));

                await dbContext.SaveChangesAsync(preserveDates);
            }
        }

        public Task CopyEntities(IFendeVanDbContext dbContext, System.Collections.Generic.IEnumerable<Portfolio> source, System.Collections.Generic.IEnumerable<Portfolio> dest, bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}

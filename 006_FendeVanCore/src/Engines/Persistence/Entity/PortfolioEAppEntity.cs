/*
 * Persists portfolio e-apps in two ways. CopyEntities deletes e-apps found only in dest, then has
 * the persistence helper save the source list by PortfolioEAppId. CopyEntity upserts one mapped
 * copy of an e-app, but only when the target schema is IllustrationModel.
 */
using AutoMapper;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class PortfolioEAppEntity : IEntityPersistence<PortfolioEApp>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public PortfolioEAppEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<PortfolioEApp> source, IEnumerable<PortfolioEApp> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // A dest id is kept only if some source item has the same PortfolioEAppId, so an
                // empty source removes every dest id.
                var removedIds = dest.Where(d => source.All(s => s.PortfolioEAppId != d.PortfolioEAppId))
                               .Select(x => x.PortfolioEAppId).ToList();

                if (removedIds.Any())
                {
                    removedIds.ForEach(id => _persistenceHelper.RemoveEntites<PortfolioEApp>(dbContext, x => x.PortfolioEAppId, id));

                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.PortfolioEAppId, preserveDates);
        }

        public async Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, PortfolioEApp entity, bool preserveDates = false)
        {
            // A null entity, or any schema other than IllustrationModel, leaves the context
            // untouched and saves nothing.
            if (entity != null && destinationSchemaName == SchemaName.IllustrationModel)
            {
                // Map creates a new PortfolioEApp from entity, and AddOrUpdate inserts it or
                // overwrites the row with the same key.
                dbContext.PortfolioEApps.AddOrUpdate(Mapper.Map<PortfolioEApp>(entity));

                await dbContext.SaveChangesAsync(preserveDates);
            }
        }
    }
}

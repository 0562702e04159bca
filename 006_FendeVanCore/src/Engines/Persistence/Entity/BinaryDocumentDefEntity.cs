/*
 * Mirrors binary document definitions into the context. Definitions that are in dest but not in
 * source are deleted together with their data rows, and those deletes are committed first. The
 * persistence helper then saves the definitions by DocumentId. Each definition's attached data is
 * upserted last.
 */
using AutoMapper;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class BinaryDocumentDefEntity : IEntityPersistence<BinaryDocumentDef>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public BinaryDocumentDefEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<BinaryDocumentDef> source, IEnumerable<BinaryDocumentDef> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // This finds the ids in dest with no match in source. For example, dest {1,2,3}
                // and source {2,3,4} gives {1}. Source is scanned once per dest item, so it must
                // not be null.
                dest.Where(d => source.All(s => s.DocumentId != d.DocumentId))
                    .Select(x => x.DocumentId)
                    .ToList().ForEach(id =>
                    {
                        // The data row with the same DocumentId is queued for removal before its
                        // definition.
                        _persistenceHelper.RemoveEntites<BinaryDocumentData>(dbContext, x => x.DocumentId, id);
                        _persistenceHelper.RemoveEntites<BinaryDocumentDef>(dbContext, x => x.DocumentId, id);
                    });

                // This save runs whenever dest is non-null, even when no id was removed.
                await dbContext.SaveChangesAsync(false);
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.DocumentId, preserveDates);

            foreach (var definition in source)
            {
                // Map builds a new BinaryDocumentData from the attached one, and AddOrUpdate
                // inserts it or updates the row with the same key.
                dbContext.BinaryDocumentDatas.AddOrUpdate(Mapper.Map<BinaryDocumentData>(definition.BinaryDocumentData));
            }

            await dbContext.SaveChangesAsync(preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, BinaryDocumentDef entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}

/*
 * Syncs XML document definitions and their data rows from a source set to a destination. Unmatched
 * destination documents lose their data row and definition, and that removal is saved. The helper
 * then saves definitions keyed on DocumentId. Afterwards each source definition's XmlDocumentData
 * is mapped to a new object and added or updated, with a final save that passes preserveDates.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class XmlDocumentDefEntity : IEntityPersistence<XmlDocumentDef>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public XmlDocumentDefEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<XmlDocumentDef> source,
            IEnumerable<XmlDocumentDef> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // Example: dest documents {5, 6} with source {6} removes 5, its data first and
                // then its definition.
                var xmlDocumentDefDestIdsToRemove = dest
                    .Where(d => source.All(s => s.DocumentId != d.DocumentId))
                    .Select(x => x.DocumentId)
                    .ToList();

                if (xmlDocumentDefDestIdsToRemove.Any())
                {
                    xmlDocumentDefDestIdsToRemove.ForEach(id =>
                    {
                        _persistenceHelper.RemoveEntites<XmlDocumentData>(dbContext, x => x.DocumentId, id);
                        _persistenceHelper.RemoveEntites<XmlDocumentDef>(dbContext, x => x.DocumentId, id);
                    });
                    await dbContext.SaveChangesAsync(false);
                }
            }

            await _persistenceHelper.SaveChangesAsync<XmlDocumentDef>(dbContext, source, dest, x => x.DocumentId,
                preserveDates);

            // Data rows are written only after the definitions are saved; AddOrUpdate matches each
            // mapped row on its key, inserting when absent and updating otherwise.
            foreach (var xmlDocumentDef in source)
            {
                dbContext.XmlDocumentDatas.AddOrUpdate(
                    new[] { Mapper.Map<XmlDocumentData>(xmlDocumentDef.XmlDocumentData) });
            }

            await dbContext.SaveChangesAsync(preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName,
            XmlDocumentDef entity,
            bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}

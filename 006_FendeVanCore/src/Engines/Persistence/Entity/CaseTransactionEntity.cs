/*
 * Reconciles stored case transactions with an edited set. Rows in dest whose CaseTransactionId is
 * missing from source are removed and saved first. The persistence helper then saves source
 * against dest, matching rows by CaseTransactionId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class CaseTransactionEntity : IEntityPersistence<CaseTransaction>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public CaseTransactionEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<CaseTransaction> source, IEnumerable<CaseTransaction> dest, bool preserveDates = false)
        {
            // Delete case transactions not present within our edited set
            if (dest != null)
            {
                // Each dest id is checked against all of source. If source is empty, every dest
                // row is queued for removal; source must not be null here.
                var deletedCaseTnxIds = dest
                                        .Where(d => source.All(s => s.CaseTransactionId != d.CaseTransactionId))
                                        .Select<CaseTransaction, int>(x => x.CaseTransactionId)
                                        .ToList();
                deletedCaseTnxIds.ForEach(id => _persistenceHelper.RemoveEntites<CaseTransaction>(dbContext, x => x.CaseTransactionId, id));
                // The removals are committed in their own save, before the helper's save of the
                // remaining changes.
                await dbContext.SaveChangesAsync();
            }

            // Continue with normal processing
            await _persistenceHelper.SaveChangesAsync<CaseTransaction>(dbContext, source, dest, x => x.CaseTransactionId);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, CaseTransaction entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}

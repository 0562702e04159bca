/*
 * Mirrors case transactions from source into the context. Transactions keyed by CaseTransactionId
 * that are only in dest are deleted and committed. The persistence helper then saves source
 * against dest.
 */
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class TransactionEntity : IEntityPersistence<Transaction>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public TransactionEntity(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<Transaction> source, IEnumerable<Transaction> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // The ids are listed before removal is queued. With an empty source, every dest
                // transaction is removed.
                dest.Where(d => source.All(s => s.CaseTransactionId != d.CaseTransactionId))
                    .Select(x => x.CaseTransactionId)
                    .ToList()
                    .ForEach(id => _persistenceHelper.RemoveEntites<Transaction>(dbContext, x => x.CaseTransactionId, id));

                // This runs for any non-null dest, even when the list of ids is empty. The final
                // save receives preserveDates instead of false.
                await dbContext.SaveChangesAsync(false);
            }

            await _persistenceHelper.SaveChangesAsync(dbContext, source, dest, x => x.CaseTransactionId, preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, Transaction entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}

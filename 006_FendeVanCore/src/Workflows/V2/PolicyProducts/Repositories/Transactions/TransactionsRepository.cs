/*
 * Reads the specified face amount recorded as a transaction for one coverage in the FendeVan
 * schema.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Transactions
{
    [Bind]
    public class TransactionsRepository : ITransactionsRepository
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public TransactionsRepository(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<decimal?> GetFaceAmountByCoverageIdAsync(int coverageId)
        {
            // FindBy narrows the coverage's transactions to the face-amount type and specified
            // subtype. No ordering is applied, so when several rows match, this query does not
            // decide which amount comes back. With no match, FirstOrDefaultAsync yields the
            // default of Amount's type.
            var faceAmount = await ((IFendeVanBaseDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
                .Transactions
                .Where(x => x.CoverageId == coverageId)
                .FindBy(TransactionType.FaceAmount, TransactionSubType.FaceAmountSpecified)
                .Select(x => x.Amount)
                .FirstOrDefaultAsync();

            return faceAmount;
        }
    }
}

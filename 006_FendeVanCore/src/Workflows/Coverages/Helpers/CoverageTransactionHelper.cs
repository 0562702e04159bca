/*
 * Reads and clears the transactions of one coverage, each in an async form and a sync form. A
 * coverage counts as solved by payment when it has no transaction of type FaceAmount with subtype
 * FaceAmountSpecified. The filter for that check is built in one private method shared by both
 * forms. Deleting runs against the database and then refreshes the coverage's loaded transactions
 * so the context matches.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    [Bind]
    public class CoverageTransactionHelper : ICoverageTransactionHelper
    {
        // constructor
        public CoverageTransactionHelper(IGetTransactionsHelper getTransactionsHelper, IFendeVanDbContextFactory dbContextFactory)
        {
            _getTransactionsHelper = getTransactionsHelper;
            _dbContextFactory = dbContextFactory;
        }

        // methods
        public async Task<bool> IsSolveByPaymentAsync(int coverageId, IFendeVanDbContext fendeVanDbContext = null)
        {
            var dbContext = fendeVanDbContext ?? _dbContextFactory.Get();

            // Example: coverage 12 with one FaceAmountSpecified transaction makes ExistsAsync
            // return true, so this method returns false.
            return await _getTransactionsHelper.ExistsAsync(GetSpecifiedTransactionInformation(coverageId), dbContext) == false;
        }

        public bool IsSolveByPayment(int coverageId, IFendeVanDbContext fendeVanDbContext = null)
        {
            var dbContext = fendeVanDbContext ?? _dbContextFactory.Get();

            return _getTransactionsHelper.Exists(GetSpecifiedTransactionInformation(coverageId), dbContext) == false;
        }

        public async Task DeleteTransactionsAsync(int coverageId, IFendeVanDbContext fendeVanDbContext = null)
        {
            var dbContext = fendeVanDbContext ?? _dbContextFactory.Get();

            // Z.EntityFramework.Plus DeleteAsync issues a batch delete in the database without
            // loading the rows or waiting for SaveChanges.
            await dbContext.Transactions.Where(x => x.CoverageId == coverageId).DeleteAsync();

            var coverage = await dbContext.Coverages.FirstOrDefaultAsync(x => x.CoverageId == coverageId);

            if (coverage != null)
            {
                // Refreshing with StoreWins, the EF mode in which database values replace tracked
                // ones, brings the coverage's tracked transactions in line with the delete; the
                // step is skipped when no coverage is found.
                await dbContext.RefeshAsync(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, coverage.Transactions);
            }
        }

        public void DeleteTransactions(int coverageId, IFendeVanDbContext fendeVanDbContext = null)
        {
            var dbContext = fendeVanDbContext ?? _dbContextFactory.Get();

            // Same batch delete and refresh as DeleteTransactionsAsync, run synchronously.
            dbContext.Transactions.Where(x => x.CoverageId == coverageId).Delete();

            var coverage = dbContext.Coverages.FirstOrDefault(x => x.CoverageId == coverageId);

            if (coverage != null)
            {
                dbContext.Refesh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, coverage.Transactions);
            }
        }

        /// <summary>
        /// Sets only CoverageId, type and subtype, describing the specified face amount transaction
        /// that both IsSolveByPayment forms look for.
        /// </summary>
        private TransactionInformation GetSpecifiedTransactionInformation(int coverageId)
        {
            return new TransactionInformation
            {
                CoverageId = coverageId,
                TransactionType = TransactionType.FaceAmount,
                SubType = TransactionSubType.FaceAmountSpecified,
            };
        }

        // fields
        private readonly IGetTransactionsHelper _getTransactionsHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;   
    }
}

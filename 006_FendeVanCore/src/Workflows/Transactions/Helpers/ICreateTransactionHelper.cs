using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// A set of methods that helps with creating transactions
    /// </summary>
    public interface ICreateTransactionHelper
    {
        /// <summary>
        /// Create transaction for coverage and add it to the database
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        Task<Transaction> CreateTransactionForCoverageAsync(int coverageId, IFendeVanDbContext fendeVanDbContext);

       /// <summary>
       /// Sync form of the coverage transaction create; the caller's context is used.
       /// </summary>
       Transaction CreateTransactionForCoverage(int coverageId, IFendeVanDbContext fendeVanDbContext);

        /// <summary>
        /// Create a transaction from the information received from other sources (API, file, etc)
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<Transaction> CreateTransactionAsync(TransactionInformation transactionInformation,
            IFendeVanDbContext dbContext);

        /// <summary>
        /// Create a transaction from the information received from other sources (API, file, etc)
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Transaction CreateTransaction(TransactionInformation transactionInformation,
            IFendeVanDbContext dbContext);
    }
}

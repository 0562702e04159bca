using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// Represent a interface for get transactions for common procedures
    /// </summary>
    public interface IGetTransactionsHelper
    {
        /// <summary>
        /// Get transaction base on information passed as parameter
        /// </summary>
        /// <returns></returns>
        Task<Transaction> GetTransactionAsync(TransactionInformation transactionInformation,IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Get transaction base on information passed as parameter
        /// </summary>
        /// <returns></returns>
        Transaction GetTransaction(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Get transactions base on information passed as parameter
        /// </summary>
        /// <returns></returns>
        Task<List<Transaction>> GetTransactionsAsync(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Determinate if transaction exits
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<bool> ExistsAsync(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Determinate if transaction exits
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        bool Exists(TransactionInformation transactionInformation, IFendeVanDbContext dbContext = null);
    }
}

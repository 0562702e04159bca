using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with deleting transactions 
    /// </summary>
    public interface IDeleteTransactionsHelper
    {
        /// <summary>
        /// Deletes transactions with the IDs specified in the list
        /// </summary> 
        /// <returns></returns>
        Task DeleteTransactionsAsync(List<int> transactionIdList, IFendeVanDbContext dbContext = null);
        /// <summary>
        /// Deletes transactions with the IDs specified in the list
        /// </summary> 
        /// <returns></returns>
        void DeleteTransactions(List<int> transactionIdList, IFendeVanDbContext dbContext = null);
    }
}

using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// Returns an existing transaction that matches the information, or makes one from default
    /// settings. The WithDefaultSettings forms also set the required fields when no defaults exist.
    /// </summary>
    public interface IGetOrCreateTransactionFromDefaultSettingsHelper
    {
        /// <summary>
        /// Get transactions if exists. Create a new one (using the transaction default settings) and
        /// return it if the transaction does not exists.
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <returns></returns>
        Task<Transaction> CreateTransactionAsync(TransactionInformation transactionInformation);

        /// <summary>
        /// Get transactions if exists. Create a new one (using the transaction default settings) and
        /// return it if the transaction does not exists.
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <returns></returns>
        Transaction CreateTransaction(TransactionInformation transactionInformation);

        /// <summary>
        /// Get transactions if exists otherwise create it and return.
        /// New transaction uses default transaction settings.
        /// If no default settings exists it will set required properties use the transaction information
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <returns></returns>
        Task<Transaction> CreateTransactionWithDefaultSettingsAsync(TransactionInformation transactionInformation);

        /// <summary>
        /// Get transactions if exists otherwise create it and return.
        /// New transaction uses default transaction settings.
        /// If no default settings exists it will set required properties use the transaction information
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <returns></returns>
        Transaction CreateTransactionWithDefaultSettings(TransactionInformation transactionInformation); 
    }
}

using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// Looks up the configured default for a transaction type; the subtype is optional and may be
    /// null.
    /// </summary>
    public interface IDefaultTransactionHelper
    {
        /// <summary>
        /// Get Default transaction by type and subtype (if present)
        /// </summary>
        /// <param name="transactionType"></param>
        /// <param name="subType"></param>
        /// <returns></returns>
        TransactionConfiguration GetDefaultTransaction(TransactionType transactionType, TransactionSubType? subType = null);
    }
}

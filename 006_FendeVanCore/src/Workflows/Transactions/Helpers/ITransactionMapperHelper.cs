/*
 * Converts a stored transaction entity into the transaction information shape that the transaction
 * workflow helpers use.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// Represent mapper for transaction
    /// </summary>
    public interface ITransactionMapperHelper
    {
        TransactionInformation MapTransactionInformation(Transaction transactionEntity);
    }
}

/*
 * Maps a TransactionConfiguration to a Transaction, with the same signature as
 * ICreateTransactionFromConfigurationHelper.Create.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Workflows.V2.Transactions.Mappers
{
    public interface ITransactionMapper
    {
        Transaction MapToTransaction(TransactionConfiguration transactionConfiguration);
    }
}

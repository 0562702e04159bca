/*
 * Builds a Transaction from one TransactionConfiguration, the type the transaction configuration
 * helper returns.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Workflows.V2.Transactions.Helpers
{
    public interface ICreateTransactionFromConfigurationHelper
    {
        Transaction Create(TransactionConfiguration transactionConfiguration);
    }
}

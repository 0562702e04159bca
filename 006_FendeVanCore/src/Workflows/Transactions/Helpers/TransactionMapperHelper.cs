/*
 * Copies the case transaction id, amount, type, subtype and destination of a Transaction entity
 * into a new TransactionInformation; no other entity fields are carried over.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    [Bind]
    public class TransactionMapperHelper : ITransactionMapperHelper
    {
        /// <summary>
        /// A null entity throws on the first property read; no lookups are made.
        /// </summary>
        public TransactionInformation MapTransactionInformation(Transaction transactionEntity)
        {
            return new TransactionInformation
            {
                CaseTransactionId = transactionEntity.CaseTransactionId,
                Amount = transactionEntity.Amount,
                SubType = transactionEntity.SubType,
                TransactionType = transactionEntity.TransactionType,
                Destination = transactionEntity.Destination
            };
        }
    }
}

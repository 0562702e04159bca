/*
 * Copies a case transaction entity's id, amount, subtype, transaction type and destination into a
 * new CaseTransactionInformation, leaving the entity itself unchanged.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.CaseTransactions.Common;

namespace FendeVan.Core.Workflows.CaseTransactions.Helpers
{
    public class CaseTransactionMapperHelper : ICaseTransactionMapperHelper
    {
        /// <summary>
        /// Only these five values are carried over. A null entity throws on the first property
        /// read.
        /// </summary>
        public CaseTransactionInformation MapCaseTransactionInformation(CaseTransaction caseTransactionEntity)
        {
            var caseTransactionInformation = new CaseTransactionInformation()
            {
                CaseTransactionId = caseTransactionEntity.CaseTransactionId,
                Amount = caseTransactionEntity.Amount,
                SubType = caseTransactionEntity.SubType,
                TransactionType = caseTransactionEntity.TransactionType,
                Destination = caseTransactionEntity.Destination
            };

            return caseTransactionInformation;
        }
    }
}

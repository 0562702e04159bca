/*
 * Contract for deriving decimal amounts from a CaseTransaction entity, through calculation lookups
 * by key and through calculated and available amount queries.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using System.Net.Http;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CaseTransactions.Helpers
{
    public interface IAnnuityCaseTransactionHelper
    {
        Task<decimal> CalcGetValueForCaseTransactionAsync(CaseTransaction caseTransactionEntity, string calcKey);
        /// <summary>
        /// Overload adding a scenario name alongside the calculation key.
        /// </summary>
        Task<decimal> CalcGetValueForCaseTransactionAsync(CaseTransaction caseTransactionEntity, string scenario, string calcKey);

        decimal CalcGetValueForCaseTransaction(CaseTransaction caseTransactionEntity, string calcKey);
        decimal CalcGetValueForCaseTransaction(CaseTransaction caseTransactionEntity, string scenario, string calcKey);

        /// <summary>
        /// Synchronous only, unlike the calcKey lookups above.
        /// </summary>
        decimal GetCalculatedAmount(CaseTransaction caseTransactionentity);

        decimal GetAvailableAmount(CaseTransaction caseTransactionentity);
    }
}

/*
 * Contract for reading and changing per-coverage solve settings (solved amount, solve-by-payment
 * flag, specified payment) and for listing an annuity's case transactions and transaction types.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using ShortBus;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CaseTransactions.Helpers
{
    public interface ICaseTransactionHelper
    {
        Task<decimal> GetSolvedAmountAsync(int coverageId);

        decimal GetSolvedAmount(int coverageId);

        /// <summary>
        /// Returns a Task despite lacking the Async suffix; its blocking twin is
        /// IsSolveByPaymentSync.
        /// </summary>
        Task<bool> IsSolveByPayment(int coverageId);

        bool IsSolveByPaymentSync(int coverageId);

        Task<decimal> GetSpecifyPayment(int coverageId);

        Task<UnitType> SetSolvedAmount(int coverageId, decimal amount);

        Task<bool> ToggleSolveByPaymentAsync(int coverageId);

        bool ToggleSolveByPayment(int coverageId);

        /// <summary>
        /// The amount is nullable, so a call may pass no value.
        /// </summary>
        Task<UnitType> SetSpecifyPayment(int coverageId, decimal? amount);

        Task<List<CaseTransactionInformation>> GetCaseTransactionInformationListASync(Annuity annuity, bool validateCalc = true);

        List<CaseTransactionInformation> GetCaseTransactionInformationList(Annuity annuity);

        /// <summary>
        /// Maps each CaseTransactionType key to a bool for the given annuity.
        /// </summary>
        Dictionary<CaseTransactionType, bool> GetTransactionTypesList(Annuity annuity);
    }
}

/*
 * Contract for an annuity's income-election age bounds, lump-sum deposit bounds, transaction class
 * choice and removal of deposit or transfer transactions.
 */
using FendeVan.Core.Models;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CaseTransactions.Helpers
{
    public interface IWizardCaseTransactionHelper
    {
        /// <summary>
        /// The async overloads take an annuity id, while the sync ones take an Annuity object.
        /// </summary>
        Task<int?> GetMaxAgeElectIncome(int annuityId);

        Task<int?> GetMinAgeElectIncome(int annuityId);

        int? GetMaxAgeElectIncome(Annuity annuity);

        int? GetMinAgeElectIncome(Annuity annuity);

        /// <summary>
        /// Nullable results leave room for a missing bound.
        /// </summary>
        decimal? GetMaxLumpSumDepositAmount(Annuity annuity);

        decimal? GetMinLumpSumDepositAmount(Annuity annuity);

        /// <summary>
        /// The class choice also depends on the supplied age calculation method.
        /// </summary>
        CaseTransactionClass GetCaseTransactionClass(Annuity annuity, AgeCalculationMethod ageCalculationMethod);

        void RemoveRecurringDepositTransaction(Annuity annuity);

        void RemoveLumpSumDepositTransaction(Annuity annuity);

        void RemoveTransfertTransaction(Annuity annuity);
    }
}

using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// Age, amount and class limits for annuity wizard transactions.
    /// </summary>
    public interface IWizardTransactionHelper
    { 
        /// <summary>
        /// Looks the annuity up by id; a null result means no limit was found.
        /// </summary>
        Task<int?> GetMaxAgeElectIncome(int annuityId);
        Task<int?> GetMinAgeElectIncome(int annuityId);

        /// <summary>
        /// Same as the id overload, but takes an annuity already loaded.
        /// </summary>
        int? GetMaxAgeElectIncome(Annuity annuity);
        int? GetMinAgeElectIncome(Annuity annuity);
        /// <summary>
        /// A null result means no maximum is found.
        /// </summary>
        decimal? GetMaxLumpSumDepositAmount(Annuity annuity);
        decimal? GetMinLumpSumDepositAmount(Annuity annuity);
        /// <summary>
        /// The transaction class depends on the age calculation method given.
        /// </summary>
        TransactionClass GetTransactionClass(Annuity annuity, Core.Models.Constants.AgeCalculationMethod ageCalculationMethod);


        /// <summary>
        /// Removes transaction if amount is equal or lower than zero
        /// Or if the Policy calculation method is transfer for amount field.
        /// </summary>
        /// <param name="annuity"></param>
        void RemoveRecurringDepositTransaction(Annuity annuity);

        /// <summary>
        /// Removes the annuity's lump sum deposit transaction.
        /// </summary>
        void RemoveLumpSumDepositTransaction(Annuity annuity);

        /// <summary>
        /// Removes the annuity's transfer transaction.
        /// </summary>
        void RemoveTransfertTransaction(Annuity annuity);
    }
}

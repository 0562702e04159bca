using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// Calculation, limit and age checks for annuity transactions, with paired sync and async
    /// forms.
    /// </summary>
    public interface IAnnuityTransactionHelper
    {
        /// <summary>
        /// Returns the decimal value named by calcKey for a transaction.
        /// </summary>
        System.Threading.Tasks.Task<decimal> CalcGetValueForTransactionAsync(Transaction transactionEntity, string calcKey);

        /// <summary>
        /// Calculate for specific calc Scenario.
        /// </summary>
        /// <param name="transactionEntity"></param>
        /// <param name="scenario"></param>
        /// <returns></returns>
        System.Threading.Tasks.Task<decimal> CalcGetValueForTransactionAsync(Transaction transactionEntity, string scenario, string calcKey);

        /// <summary>
        /// Sync form of the same lookup by calc key.
        /// </summary>
        decimal CalcGetValueForTransaction(Transaction transactionEntity, string calcKey);

        /// <summary>
        /// Calculate for specific calc Scenario.
        /// </summary>
        /// <param name="transactionEntity"></param>
        /// <param name="scenario"></param>
        /// <returns></returns>
        decimal CalcGetValueForTransaction(Transaction transactionEntity, string scenario, string calcVariable);
      

        /// <summary>
        /// If the transaction calculated amount was not previously calculated
        /// This method will calculate the values required for that.
        /// </summary>
        /// <returns></returns>
        Task<decimal> GetCalculatedAmountAsync(Transaction transactionentity);

        /// <summary>
        /// Sync form of the calculated amount lookup.
        /// </summary>
        decimal GetCalculatedAmount(Transaction transactionentity);

        /// <summary>
        /// Returns the amount available for the transaction.
        /// </summary>
        decimal GetAvailableAmount(Transaction transactionentity);

        /// <summary>
        /// Async form of the available amount lookup.
        /// </summary>
        Task<decimal> GetAvailableAmountAsync(Transaction transactionentity);
        /// <summary>
        /// The class and plan type are optional and default to null, so a lookup can use only type
        /// and subtype.
        /// </summary>
        FeatureOptProduct GetFeatureOptProduct(TransactionType transactionType, TransactionSubType transactionSubType, TransactionClass? transactionClass = null,
            AnnuityPlanType? annuityPlanType = null);

        /// <summary>
        /// Get value calc state for the annuity
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <returns></returns>
        ValidationMessage GetAnnuityValidatorState(Annuity annuityEntity);

        /// <summary>
        /// Checks the transaction against the maximum age.
        /// </summary>
        bool HasValidMaximumAge(Transaction transaction);

        /// <summary>
        /// Checks the transaction against the minimum age.
        /// </summary>
        bool HasValidMinimumAge(Transaction transaction);

        /// <summary>
        /// Reports whether the annuity has an elect income setting.
        /// </summary>
        bool HasElectIncome(Annuity annuity);
    }
}

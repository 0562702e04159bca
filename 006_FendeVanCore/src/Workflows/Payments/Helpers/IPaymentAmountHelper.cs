using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Payments.Helpers
{
    /// <summary>
    /// Provides all the logic required to operate Case Transaction Amounts in the context of a simplified query.
    /// </summary>
    public interface IPaymentAmountHelper
    {
        /// <summary>
        /// Gets the Minimum Deposit Amount for Year 1.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="frequency"></param>
        /// <param name="calcResponse"></param>
        /// <returns></returns>
        decimal GetYearOneMinimumDepositAmount(int policyId, TransactionFrequency frequency = TransactionFrequency.Annually, Core.Models.CalcResponse calcResponse = null);

        /// <summary>
        /// Gets the Maximum Deposit Amount for Year 1.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="frequency"></param>
        /// <param name="calcResponse"></param>
        /// <returns></returns>
        decimal GetYearOneMaximumDepositAmount(int policyId, TransactionFrequency frequency = TransactionFrequency.Annually, Core.Models.CalcResponse calcResponse = null);

        /// <summary>
        /// Gets the Planned Deposit Amount for Year 1.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="frequency"></param>
        /// <param name="calcResponse"></param>
        /// <returns></returns>
        decimal GetYearOnePlannedDepositAmount(int policyId, TransactionFrequency frequency = TransactionFrequency.Annually, Core.Models.CalcResponse calcResponse = null);


        /// <summary>
        /// Gets the solved amount for a specific payment frequency.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="calcResponse"></param>
        /// <returns></returns>
        decimal GetSolvedAmount(int policyId, Core.Models.CalcResponse calcResponse = null);

        /// <summary>
        /// Gets the solved duration after an intended date.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="calcResponse"></param>
        /// <returns></returns>
        int GetSolvedDuration(int policyId, Core.Models.CalcResponse calcResponse = null);
    }
}

using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Payments.Helpers
{
    /// <summary>
    /// Provides all the logic required to configure a premium schedule from a payment standpoint.
    /// </summary>
    public interface IPremiumAmountHelper
    {
        /// <summary>
        /// Get the first year premium.
        /// This is used to set the default amount that will be used when configuring the premium schedule.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="frequency"></param>
        /// <param name="calcResponse"></param>
        /// <returns></returns>
        decimal GetYearOnePremiumAmount(int policyId, TransactionFrequency frequency = TransactionFrequency.Annually, Core.Models.CalcResponse calcResponse = null);

    }
}

using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    /// <summary>
    /// PaymentPeriodHelper interface
    /// </summary>
    public interface IPaymentPeriodHelper
    {
        /// <summary>
        /// Get available payment periods
        /// </summary>
        /// <param name="coverageId"></param>
        /// <returns></returns>
        Task<List<int>> GetAvailablePaymentPeriods(int coverageId);

        /// <summary>
        /// Get available payment periods from a <paramref name="covOptionOption"/>
        /// </summary>
        /// <param name="covOptionOption"></param>
        /// <returns></returns>
        Task<List<int>> GetAvailablePaymentPeriodsForCovOptionOption(CovOptionOption covOptionOption);

        /// <summary>
        /// Sets the payment period for the premium option
        /// </summary>
        /// <param name="coverage"></param>
        /// <param name="paymentMode"></param>
        /// <returns></returns>
        Task SetPaymentPeriod(Coverage coverage, PaymentPeriod paymentMode);

        /// <summary>
        /// Gets the payment period based on the coverage premium options information.
        /// </summary>
        /// <param name="premiumOptionDuration"></param>
        /// <param name="premiumOptionToAge"></param>
        /// <returns></returns>
        PaymentPeriod GetPaymentPeriod(int? premiumOptionDuration, int? premiumOptionToAge);

        /// <summary>
        /// Gets the payment period short name based on the coverage premium options information.
        /// </summary>
        /// <param name="premiumOptionDuration"></param>
        /// <param name="premiumOptionToAge"></param>
        /// <returns></returns>
        string GetPaymentPeriodShortName(int? premiumOptionDuration, int? premiumOptionToAge);
    }
}

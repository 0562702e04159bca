using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Payments.Common;
using FendeVan.Core.Workflows.Payments.Information;

namespace FendeVan.Core.Workflows.Payments.Helpers
{
    /// <summary>
    /// Provides all the logic associated with Case Transaction Configuration Rules
    /// </summary>
    public interface IPaymentsConfigurationHelper
    {

        /// <summary>
        /// Gets the maximum number of payments allowed based on the frequency and the payroll mode selected.
        /// </summary>
        int GetMaximumPayments(PaymentInformation payment);


        /// <summary>
        /// Gets the available payment types.
        /// </summary>
        List<PaymentTypeInformation> GetAvailablePaymentTypes(List<Transaction> deposits);

        /// <summary>
        /// Gets the available Payment Options to set the amount of the payment based on the current deposits.
        /// </summary>
        /// <returns></returns>
        List<TransactionTertiaryType> GetAvailablePaymentOptions();


    }
}

using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Payments.Common;

namespace FendeVan.Core.Workflows.Payments.Helpers
{
    /// <summary>
    /// Interface for <see cref="PaymentInformationHelper" /> class.
    /// </summary>
    public interface IPaymentInformationHelper
    {
        /// <summary>
        /// Maps from case transaction.
        /// </summary>
        /// <param name="transaction">The case transaction.</param>
        /// <returns></returns>
        PaymentInformation MapFromCaseTransaction(Transaction transaction);
    }
}

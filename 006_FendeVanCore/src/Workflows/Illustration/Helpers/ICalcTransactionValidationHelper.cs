using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Illustration.Helpers.Information;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    /// <summary>
    /// CalcTransactionValidationHelper interface
    /// </summary>
    public interface ICalcTransactionValidationHelper
    {
        /// <summary>
        /// Checks if a certain key is on a validation message transaction.
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="validationMessageId"></param>
        /// <returns></returns>
        CalcTransactionValidationInformation Contains(
            Policy policy,
            string validationMessageId);
    }
}

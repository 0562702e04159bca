using FendeVan.Core.Models;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    /// <summary>
    /// CalcValidationHelper interface
    /// </summary>
    public interface ICalcValidationHelper
    {
        /// <summary>
        /// Checks if a certain key is on a validation message.
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="validationMessageId"></param>
        /// <returns></returns>
        bool Contains(
            Policy policy,
            string validationMessageId);

        /// <summary>
        /// Checks if a certain key is on a validation message asynchronously.
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="validationMessageId"></param>
        /// <returns></returns>
        Task<bool> ContainsAsync(
            Policy policy,
            string validationMessageId);
    }
}

using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
    /// <summary>
    /// PostCalcNotificationHelper interface
    /// </summary>
    public interface IPostCalcNotificationHelper
    {
        /// <summary>
        /// Notify
        /// </summary>
        /// <param name="connectionId"></param>
        /// <param name="policyId"></param>
        /// <param name="adjustmentMessages"></param>
        /// <returns></returns>
        Task Notify(string connectionId, int policyId, List<ValidationMessage> adjustmentMessages);
    }
}

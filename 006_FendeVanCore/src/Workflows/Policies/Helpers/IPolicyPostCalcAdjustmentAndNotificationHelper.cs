using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Interface for the <see cref="PolicyPostCalcAdjustmentAndNotificationHelper">PolicyPostCalcAdjustmentAndNotificationHelper</see> implementation.
    /// </summary>
    public interface IPolicyPostCalcAdjustmentAndNotificationHelper
    {
        /// <summary>
        /// This method executes when a request to calculate is done, after the calculation is complete.
        /// It loads the policy and performs the required adjustments in memory.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbContext"></param>
        /// <param name="connectionId"></param>
        /// <returns></returns>
        Task<List<ValidationMessage>> AdjustAndNotifyAsync(int policyId, IFendeVanDbContext dbContext, string connectionId = null);

        /// <summary>
        /// (OBSOLETE) This method executes when a request to calculate is done, before the calculation is complete.
        /// It's only invoked to adjust the policy data before a calculation is done.
        /// This method will try to load the policy from the source DbContext.
        /// Do not use the output of the method to be sent to the client side, this method does not perform client side notifications which are required.
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<List<ValidationMessage>> AdjustAsync(int policyId);
    }
}

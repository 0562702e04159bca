using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Provides all the logic required to manage the client's workflow status of a Policy.
    /// </summary>
    public interface IPolicyStatusHelper
    {
        /// <summary>
        /// This method updates the <see cref="Policy.CalcResultsAreUpToDate"/> field of the specified entity which represents the client-side workflow.
        /// The parameter <paramref name="dbContext"/> is required because this method could be called within the scope of another process that has already created the DbContext.
        /// This method will save the DbContext after the value of the property <see cref="Policy.CalcResultsAreUpToDate"/> has been updated
        /// </summary>
        /// <param name="policyEntity"></param>
        /// <param name="calcResultsAreUpToDate"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policyEntity, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext);

        /// <summary>
        /// This method updates the <see cref="Policy.CalcResultsAreUpToDate"/> field of the specified entity which represents the client-side workflow.
        /// The parameter <paramref name="dbContext"/> is required because this method could be called within the scope of another process that has already created the DbContext.
        /// This method will not save the DbContext.
        /// </summary>
        /// <param name="policyEntity"></param>
        /// <param name="calcResultsAreUpToDate"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Policy SetCalcResultsAreUpToDate(Policy policyEntity, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext);

        /// <summary>
        /// Notify the client-side with updated value of the property <see cref="Policy.CalcResultsAreUpToDate"/>.
        /// The notification is targeted to a specific client.
        /// </summary>
        /// <param name="policyEntity"></param>
        /// <param name="connectionId">
        /// The connection Id of the hub. Notifications are targeted to the particular client.
        /// </param>
        /// <returns></returns>
        Task NotifyCalcResultsStatusAsync(Policy policyEntity, string connectionId);

        /// <summary>
        /// Notify the client-side with updated value of the property <see cref="Policy.CalcResultsAreUpToDate"/>.
        /// The notification is targeted to a specific client.
        /// </summary>
        /// <param name="policyEntity"></param>
        /// <param name="connectionId">
        /// The connection Id of the hub. Notifications are targeted to the particular client.
        /// </param>
        void NotifyCalcResultsStatus(Policy policyEntity, string connectionId);
    }
}

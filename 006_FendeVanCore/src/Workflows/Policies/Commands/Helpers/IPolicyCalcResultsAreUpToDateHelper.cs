using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Helpers
{
    /// <summary>
    /// Interface for the <see cref="PolicyCalcResultsAreUpToDateHelper">PolicyCalcResultsAreUpToDateHelper</see> implementation.
    /// </summary>
    public interface IPolicyCalcResultsAreUpToDateHelper
    {
        /// <summary>
        /// Sets the <see cref="Core.Models.Policy.CalcResultsAreUpToDate"/> as specified and sends notifications to the client side.
        /// </summary>
        /// <param name="policyId">Indicates the Policy Id.</param>
        /// <param name="calcResultsAreUpToDate">Indicates whether the calculation results are up to date or not.</param>
        Task<bool> SetAsync(int policyId, bool calcResultsAreUpToDate);
    }
}

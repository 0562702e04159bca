using FendeVan.Core.Workflows.Insureds.Commands.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    /// <summary>
    /// Interface for the <see cref="DeleteInsuredCommandHelper">DeleteInsuredCommandHelper</see> implementation.
    /// </summary>
    public interface IDeleteInsuredCommandHelper
    {
        /// <summary>
        /// Deletes an Insured from the Policy.
        /// </summary>
        /// <param name="insuredId">Indicates the id of the Insured to delete.</param>
        /// <returns></returns>
        Task<DeleteInsuredInformationResponse> DeleteInsured(int insuredId);
    }
}

using System.Threading.Tasks;
using FendeVan.Core.Workflows.Insureds.Commands.Information;

#nullable enable

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    /// <summary>
    /// CreateInsuredCommandHelper interface
    /// </summary>
    public interface ICreateInsuredCommandHelper
    {
        /// <summary>
        /// Create an insured
        /// </summary>
        /// <param name="createInsuredInformation"></param>
        /// <returns></returns>
        Task<CreateInsuredInformationResponse?> CreateInsured(CreateInsuredInformation createInsuredInformation);
    }
}

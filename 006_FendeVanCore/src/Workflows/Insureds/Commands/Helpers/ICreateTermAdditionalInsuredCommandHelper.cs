using System.Threading.Tasks;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    /// <summary>
    /// Builds the Term additional insured in memory. When inputDbContext is null the implementation
    /// supplies its own context, so pass one to share a unit of work.
    /// </summary>
    public interface ICreateTermAdditionalInsuredCommandHelper
    {

        /// <summary>
        /// This method is used to create in memory the Terms Additional Insured
        /// </summary>
        /// <param name="createTermAdditionalInsuredInformation"></param>
        /// <param name="inputDbContext"></param>
        /// <returns></returns>
        Task<CreateTermAdditionalInsuredInformationResponse> CreateInsured(CreateTermAdditionalInsuredInformation createTermAdditionalInsuredInformation, IFendeVanDbContext inputDbContext = null);

    }
}

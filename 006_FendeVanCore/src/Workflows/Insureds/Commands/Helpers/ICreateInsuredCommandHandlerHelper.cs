using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Common;

#nullable enable

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    /// <summary>
    /// CreateInsuredCommandHandlerHelper interface
    /// </summary>
    public interface ICreateInsuredCommandHandlerHelper
    {
        /// <summary>
        /// Create an insured with default values
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="addToInsuredsCounter"></param>
        /// <returns></returns>
        Task<Insured> CreateInsuredWithDefaultValues(Policy policy, bool addToInsuredsCounter);

        /// <summary>
        /// Create an insured with values
        /// </summary>
        /// <param name="insured"></param>
        /// <param name="policy"></param>
        /// <returns></returns>
        Insured CreateInsuredWithValues(InsuredInformation insured, Policy policy);
    }
}

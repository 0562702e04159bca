using System.Threading.Tasks;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Insureds.Mappers
{
    /// <summary>
    /// Interface for InsuredsMapper implementation
    /// </summary>
    public interface IInsuredsMapper
    {
        /// <summary>
        /// Maps the Insured Entity to a specific Information object. The Insured Information contains a collection of 
        /// addresses which are mapped using the Addresses Mapper as well.
        /// This method returns a generic object. Use indications are:
        /// <example>
        /// InsuredInformation information = Mapper.Map InsuredInformation(insured);
        /// </example>
        /// </summary>
        /// <typeparam name="T">Any of the following options are accepted: InsuredInformation, AnnuityInsuredInformation, LifePolicyInsuredInformation</typeparam>
        /// <param name="insuredEntity">The entity used to assign to the output object</param>
        /// <returns></returns>
        Task<T> Map<T>(Insured insuredEntity);
    }
}

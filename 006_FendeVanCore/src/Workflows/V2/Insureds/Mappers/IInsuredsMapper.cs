using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.V2.Insureds.Common;

namespace FendeVan.Core.Workflows.V2.Insureds.Mappers
{
    /// <summary>
    /// Defines a set of methods that maps insured
    /// </summary>
    public interface IInsuredsMapper
    {
        /// <summary>
        /// Maps insured entity to a insured information
        /// </summary>
        InsuredInformation MapToInsuredInformation(Insured insuredEntity);

        /// <summary>
        /// Maps insured information to a insured entity 
        /// </summary>
        Insured MapToInsured(InsuredInformation insuredInformation);

        /// <summary>
        /// Maps insured configuration to a insured entity 
        /// </summary>
        Insured MapToInsured(InsuredConfiguration insuredConfiguration);
    }
}

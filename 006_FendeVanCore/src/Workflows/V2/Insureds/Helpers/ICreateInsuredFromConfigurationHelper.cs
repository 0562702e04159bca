using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Workflows.V2.Insureds.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with create insured from configuration
    /// </summary>
    public interface ICreateInsuredFromConfigurationHelper
    {
        /// <summary>
        /// Creates insured from configuration 
        /// </summary> 
        Insured Create(InsuredConfiguration insuredConfiguration);
    }
}

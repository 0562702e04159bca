using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Workflows.V2.Coverages.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with create coverage from configuration
    /// </summary>
    public interface ICreateCoverageFromConfigurationHelper
    {
        /// <summary>
        /// Creates a coverage entity from a coverage configuration
        /// </summary>
        Coverage Create(CoverageConfiguration coverageConfiguration);
    }
}

using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    /// <summary>
    /// Create premium option from configuration workflow helper interface
    /// </summary>
    public interface ICreatePremiumOptionFromConfigurationHelper
    {
        /// <summary>
        /// Given the <paramref name="coverage"/> will create its premium option.
        /// Will also try to find it from <paramref name="coverageConfiguration"/> if provided.
        /// </summary>
        /// <param name="coverage"></param>
        /// <param name="coverageConfiguration"></param>
        /// <returns></returns>
        Task Create(Coverage coverage, CoverageConfiguration? coverageConfiguration);
    }
}

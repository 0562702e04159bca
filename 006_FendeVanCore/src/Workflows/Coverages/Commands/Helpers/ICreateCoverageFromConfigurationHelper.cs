using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    /// <summary>
    /// Create coverage from configuration workflow helper
    /// </summary>
    public interface ICreateCoverageFromConfigurationHelper
    {
        /// <summary>
        /// Given the <paramref name="coverageConfiguration"/> will create 
        /// a new coverage with all the underlying objects filled from 
        /// coverage configuration file.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageConfiguration"></param>
        /// <returns></returns>
        Task<Coverage> Create(int policyId, CoverageConfiguration coverageConfiguration);
    }
}

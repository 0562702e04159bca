using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    /// <summary>
    /// Create a dividend option from configuration helper
    /// </summary>
    public interface ICreateDividendOptionFromConfigurationAddToCoverageHelper
    {
        /// <summary>
        /// Create a new <see cref="DividendOption"/> entity.
        /// Also checks if the <see cref="DividendOption"/> exists in the
        /// <paramref name="coverageConfiguration"/> and use it, otherwise,
        /// will use the defaults for this active or paid up (if coverageId
        /// <![CDATA[==]]> 0) coverage.
        /// </summary>
        /// <param name="coverage"></param>
        /// <param name="coverageConfiguration"></param>
        /// <returns></returns>
        Task<DividendOption> Create(Coverage coverage, CoverageConfiguration? coverageConfiguration);
    }
}

#nullable enable

using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    /// <summary>
    /// DefaultBeginningOfYearHelper interface
    /// </summary>
    public interface IDefaultBeginningOfYearHelper
    {
        /// <summary>
        /// Get default beginning of year
        /// </summary>
        /// <param name="coverage"></param>
        /// <returns></returns>
        int GetDefaultBeginningOfYear(Coverage coverage);
    }
}

using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    /// <summary>
    /// DividendOptionChangeToCashAvailableHelper interface
    /// </summary>
    public interface IDividendOptionChangeToCashAvailableHelper
    {
        /// <summary>
        /// Checks if the <see cref="DividendOption.Annually"/> is option is available
        /// to be used on the user experience.
        /// </summary>
        /// <param name="dividendOption"></param>
        /// <returns></returns>
        bool IsChangeToCashAvailable(DividendOption dividendOption);
    }
}

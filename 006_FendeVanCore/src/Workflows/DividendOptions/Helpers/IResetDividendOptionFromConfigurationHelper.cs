using FendeVan.Core.Models;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    /// <summary>
    /// Reset dividend option from configuration interface
    /// </summary>
    public interface IResetDividendOptionFromConfigurationHelper
    {
        /// <summary>
        /// Given the <paramref name="dividendOption"/> will reset the dividend option based on 
        /// the dividend options configuration.
        /// </summary>
        /// <param name="dividendOption"></param>
        /// <param name="rememberType"></param>
        /// <returns></returns>
        Task<DividendOption> Reset(DividendOption dividendOption, bool rememberType = false);
    }
}

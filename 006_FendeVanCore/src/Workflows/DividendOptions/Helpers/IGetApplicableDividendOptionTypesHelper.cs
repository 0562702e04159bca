using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    /// <summary>
    /// GetApplicableDividendOptionTypesHelper interface
    /// </summary>
    public interface IGetApplicableDividendOptionTypesHelper
    {
        /// <summary>
        /// Get dividend option types
        /// </summary>
        /// <returns></returns>
        IEnumerable<DividendOptionType> GetApplicableDividendOptionTypes();
    }
}

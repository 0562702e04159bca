using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Common;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// Interface to handle the coverage amount range helper
    /// </summary>
    public interface ICoverageAmountRangeHelper
    {
        /// <summary>
        /// Method that sets values for range information
        /// </summary>
        /// <param name="coverage"></param>
        /// <returns></returns>
		CoverageAmountRangeInformation GetCoverageRange(Coverage coverage);
	}
}

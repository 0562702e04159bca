using FendeVan.Core.Models;
using FendeVan.Shared.Workflows.Common.Information;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// CoverageAmountSubtextUpdaterHelper interface
    /// </summary>
    public interface ICoverageAmountSubtextUpdaterHelper
    {
        /// <summary>
        /// Method that sets coverage unit based on the insured
        /// </summary>
        /// <param name="insured"></param>
        /// <param name="updaterInformation"></param>
        /// <returns></returns>
        Task Update(Insured insured, BaseUpdaterInformation updaterInformation);

		/// <summary>
		/// Method that sets coverage unit based on the coverage
		/// </summary>
		/// <param name="coverage"></param>
		/// <param name="updaterInformation"></param>
		/// <returns></returns>
		Task Update(Coverage coverage, BaseUpdaterInformation updaterInformation);
	}
}

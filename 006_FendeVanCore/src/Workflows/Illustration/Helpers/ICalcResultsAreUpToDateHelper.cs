using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
	/// <summary>
	/// CalcResultsAreUpToDateHelper interface
	/// </summary>
	public interface ICalcResultsAreUpToDateHelper
	{
		/// <summary>
		/// Given the <paramref name="policy"/>, 
		/// <paramref name="calcResultsAreUpToDate"/> will
		/// set the <see cref="Policy.CalcResultsAreUpToDate"/>
		/// to a given value.
		/// </summary>
		/// <param name="policy"></param>
		/// <param name="calcResultsAreUpToDate"></param>
		/// <param name="fendeVanDbContext"></param>
		/// <returns></returns>
		Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext fendeVanDbContext);

        /// <summary>
        /// See <see cref="SetCalcResultsAreUpToDateAsync"/>
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="calcResultsAreUpToDate"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        Policy SetCalcResultsAreUpToDate(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext fendeVanDbContext);
    }
}

using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// CoverageTransactionUnitHelper interface
    /// </summary>
    public interface ICoverageTransactionUnitHelper
    {
        /// <summary>
        /// Method that retrieves transaction unit for a certain
        /// <paramref name="transaction"/>.
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
		TransactionUnit Retrieve(Transaction transaction);

        /// <summary>
        /// Method that retrieves transaction unit for a certain
        /// coverage id (<paramref name="parentCoverageId"/>).
        /// </summary>
        /// <param name="parentCoverageId"></param>
        /// <returns></returns>
		Task<TransactionUnit> Retrieve(int parentCoverageId);
	}
}

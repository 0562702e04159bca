using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with create transactions and add to coverage from coverage configuration
    /// </summary>
    public interface ICreateTransactionsFromConfigurationAddToCoverageHelper
    {
        /// <summary>
        /// Create transaction and add it to the specified coverage
        /// </summary> 
        /// <returns></returns>
        Task Create(Coverage coverage, CoverageConfiguration coverageConfiguration);
    }
}

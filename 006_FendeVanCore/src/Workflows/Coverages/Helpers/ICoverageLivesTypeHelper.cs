using FendeVan.Core.Models;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// Coverage Lives type helper
    /// </summary>
    public interface ICoverageLivesTypeHelper
    {
        /// <summary>
        /// Check if works for the joint insureds
        /// </summary>
        /// <param name="coverage"></param>
        /// <returns></returns>
        Task<bool> IsJoint(Coverage coverage);
    }
}

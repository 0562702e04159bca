using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.V2.Insureds.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with substandard rating
    /// </summary>
    public interface ISubstandardRatingHelper
    {
        /// <summary>
        /// Checks if an insured has substandard rating
        /// </summary>
        Task<bool> InsuredHasSubstandardRatingAsync(int insuredId, PolicyProduct policyProduct,
            IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Checks if insureds have substandard rating
        /// </summary>
        Task<IDictionary<int, bool>> AnyInsuredsHaveSubstandardRatingAsync(IList<int> insuredIds,
            PolicyProduct policyProduct);
    }
}

/*
 * Reads stored coverage data by coverage, insured or policy id. It returns either filter objects
 * or conflict objects for the same three keys.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Coverages
{
    public interface ICoveragesRepository
    {
        /// <summary>
        /// A coverage id yields one object, while the insured and policy lookups return lists.
        /// </summary>
        Task<CoverageFilterObject> GetByCoverageIdAsync(int coverageId);
        /// <summary>
        /// The insured and policy lookups also accept an optional coverage product code, null by
        /// default.
        /// </summary>
        Task<IList<CoverageFilterObject>> GetByInsuredIdAsync(int insuredId, CoverageProductCode? coverageProductCode = null);
        Task<IList<CoverageFilterObject>> GetByPolicyIdAsync(int policyId, CoverageProductCode? coverageProductCode = null);
        /// <summary>
        /// The conflict lookups return CoverageEntityConflictObject lists instead of filter objects
        /// and take no coverage code.
        /// </summary>
        Task<IList<CoverageEntityConflictObject>> GetByConflictObjectsByPolicyIdAsync(int policyId);
        Task<IList<CoverageEntityConflictObject>> GetByConflictObjectsByInsuredIdAsync(int insuredId);
        Task<IList<CoverageEntityConflictObject>> GetByConflictObjectsByCoverageIdAsync(int coverageId);
    }
}

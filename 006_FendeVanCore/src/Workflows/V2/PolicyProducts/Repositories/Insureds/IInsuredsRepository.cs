/*
 * Reads insureds as filter objects by insured, coverage or policy id. The variants with coverage
 * relation add an optional coverage product code.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Insureds
{
    public interface IInsuredsRepository
    {
        Task<InsuredFilterObject> GetByInsuredIdAsync(int insuredId);
        Task<InsuredFilterObject> GetByInsuredIdWithCoverageRelationAsync(int insuredId, CoverageProductCode? coverageProductCode = null);
        Task<IList<InsuredFilterObject>> GetByCoverageIdAsync(int coverageId);
        /// <summary>
        /// Policy lookups default the role to RoleCodeType.Insured, so other roles must be named
        /// explicitly.
        /// </summary>
        Task<IList<InsuredFilterObject>> GetByPolicyIdAsync(int policyId, RoleCodeType insuredRoleCodeType = RoleCodeType.Insured);
        Task<IList<InsuredFilterObject>> GetByPolicyIdWithCoverageRelationAsync(int policyId, RoleCodeType insuredRoleCodeType = RoleCodeType.Insured, CoverageProductCode? coverageProductCode = null);
    }
}

/*
 * Creates an optional benefit coverage for a policy, insured and root cov option and returns the
 * Coverage; the context defaults to null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    public interface ICreateOptionalBenefitHelper
    {
        Task<Coverage> CreateOptionalBenefit(int policyId, int insuredId, int rootCovOptionId, string optionalBenefitUniqueIdentifier, IFendeVanDbContext dbContext = null);
    }
}

using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers;

/// <summary>
/// Remove parent coverage if cov option is not applicable interface
/// </summary>
public interface IRemoveParentCoverageIfNoCovOptionApplicableHelper
{
    /// <summary>
    /// Execute removing parent coverage if cov option is not applicable
    /// </summary>
    /// <param name="policyId"></param>
    /// <param name="dbContext"></param>
    /// <returns></returns>
    Task<bool> RemoveParentCoverageIfNoCovOptionApplicable(int policyId, IFendeVanDbContext dbContext = null);
}

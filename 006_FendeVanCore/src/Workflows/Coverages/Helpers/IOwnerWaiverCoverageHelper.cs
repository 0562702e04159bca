using FendeVan.Core.Models;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Helpers;

/// <summary>
/// A helper interface to provide and interface to a bunch of methods
/// that retrieves the coverage and the cov option based on the insured.
/// </summary>
public interface IOwnerWaiverCoverageHelper
{
    /// <summary>
    /// Retrieves the owner waiver coverage for a given insured
    /// </summary>
    /// <param name="insuredEntity"></param>
    /// <returns></returns>
    Coverage? GetOwnerWaiverCoverageByInsured(Insured insuredEntity);

    /// <summary>
    /// Retrieves the owner waiver cov option for a given insured
    /// </summary>
    /// <param name="insuredEntity"></param>
    /// <returns></returns>
    Coverage? GetOwnerWaiverCovOptionByInsured(Insured insuredEntity);
}

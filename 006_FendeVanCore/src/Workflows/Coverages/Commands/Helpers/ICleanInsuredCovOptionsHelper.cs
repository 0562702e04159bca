using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers;

/// <summary>
/// CleanInsuredCovOptionsHelper interface
/// </summary>
public interface ICleanInsuredCovOptionsHelper
{
    /// <summary>
    /// Clean the insured item from the coverage from the coverage cov options
    /// </summary>
    /// <param name="dbContext"></param>
    /// <param name="command"></param>
    /// <param name="insuredFromWhichWeRemoveTheCovOptions"></param>
    /// <returns></returns>
    Task Clean(IFendeVanDbContext dbContext, UpdateCoverageCommand command, int? insuredFromWhichWeRemoveTheCovOptions = null);
}

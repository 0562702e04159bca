/*
 * Applies an update-term-insurance-benefit command to a coverage and returns
 * CoverageUpdaterInformation, not the BaseUpdaterInformation of the other cov option updaters.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    public interface ITermInsuranceBenefitFieldUpdater
    {
        Task<CoverageUpdaterInformation> Update(UpdateTermInsuranceBenefitCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext);
    }
}

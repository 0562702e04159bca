/*
 * Sets the renewal protection benefit flag from a boolean field value and switches the coverage's
 * term id between two fixed strings to match.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Commands.Updaters.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("RenewalProtectionBenefit")]
    public class RenewalProtectionBenefitUpdater : ICoverageFieldUpdater
    {
        private readonly ITermIdUpdaterHelper _termIdUpdaterHelper;
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public RenewalProtectionBenefitUpdater(ITermIdUpdaterHelper termIdUpdaterHelper,IUpdaterValueHelper updaterValueHelper)
        {
            _termIdUpdaterHelper = termIdUpdaterHelper;
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // Turning the text into a bool is left to the value helper.
            coverageToUpdate.RenewalProtectionBenefit = _updaterValueHelper.GetBool(command.FieldValue);

            // The term id is chosen from the flag just stored, so the two stay consistent: true
            // picks the first literal and false the second.
            var termId = coverageToUpdate.RenewalProtectionBenefit ? 
                "4_SL_TERM_T10RPBBASE_PREM_10_10" : 
                "4_SL_TERM_T10BASE_PREM_10_10";

            // UpdateTermId gets the coverage itself and the chosen id. No save happens in this
            // method.
            _termIdUpdaterHelper.UpdateTermId(coverageToUpdate, termId);

            return new CoverageUpdaterInformation();
        }
    }
}

/*
 * Sets the owner waiver participant's last name to the command's field value on the coverage's
 * first insured coverage, and returns an empty result.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    [Bind("OwnerWaiverLastName")]
    public class OwnerWaiverLastNameUpdater: IOwnerWaiverFieldUpdater
    {
        public async Task<BaseUpdaterInformation> Update(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate,
            IFendeVanDbContext dbContext)
        {
            // First() throws if the coverage has no insured coverages. Only the first insured's
            // participant is changed.
            var insuredCoverage = coverageToUpdate.InsuredCoverages.First();
            insuredCoverage.Insured.Participant.LastName = command.FieldValue;

            return new BaseUpdaterInformation();
        }
    }
}

/*
 * Copies the field text unchanged into the owner waiver insured's first name and returns the
 * OwnerWaiver_FirstName rule.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    [Bind("OwnerWaiverFirstName")]
    public class OwnerWaiverFirstNameUpdater : IOwnerWaiverFieldUpdater
    {
        public async Task<BaseUpdaterInformation> Update(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // Only the first insured on the coverage is changed, and First throws if the coverage
            // has none.
            var coverageInsured = coverageToUpdate.InsuredCoverages.First();

            coverageInsured.Insured.Participant.FirstName = command.FieldValue;

            var information = new BaseUpdaterInformation
            {
                NotificationRuleSet = new List<string> { "OwnerWaiver_FirstName" },
            };

            return information;
        }
    }
}

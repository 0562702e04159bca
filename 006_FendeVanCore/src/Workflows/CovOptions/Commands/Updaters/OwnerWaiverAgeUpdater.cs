/*
 * Sets the owner waiver insured's age directly from the field text, clearing any birth date so the
 * entered age stands alone, and returns the OwnerWaiver_Age rule for the caller to adjust.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    [Bind("OwnerWaiverAge")]
    public class OwnerWaiverAgeUpdater : IOwnerWaiverFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
       
        public OwnerWaiverAgeUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // Uses the first insured on the coverage; a coverage with no insured coverages makes
            // First throw.
            var coverageInsured = coverageToUpdate.InsuredCoverages.First();
            var insured = coverageInsured.Insured;

            // The flag and the date are cleared before the age is written, so a later birth date
            // entry is needed for the age to be derived again.
            insured.Participant.HasDateOfBirth = false;
            insured.Participant.DateOfBirth = null;
            insured.Participant.Age = _updaterValueHelper.GetNullableInt(command.FieldValue);

            var information = new BaseUpdaterInformation
            {
                NotificationRuleSet = new List<string> { "OwnerWaiver_Age" },
            };

            return information;
        }
    }
}

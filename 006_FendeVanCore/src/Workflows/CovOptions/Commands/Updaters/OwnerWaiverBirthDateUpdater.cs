/*
 * Sets the owner waiver insured's birth date from the field text, recomputes the age from it when
 * a date is present, and returns the OwnerWaiver_BirthDate rule for adjustment.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    [Bind("OwnerWaiverBirthDate")]
    public class OwnerWaiverBirthDateUpdater : IOwnerWaiverFieldUpdater
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public OwnerWaiverBirthDateUpdater(ICurrentInformationService currentInformationService, IUpdaterValueHelper updaterValueHelper)
        {
            _currentInformationService = currentInformationService;
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var coverageInsured = coverageToUpdate.InsuredCoverages.First();
            var insured = coverageInsured.Insured;

            // When there was no birth date and none is given, nothing changes and no rule names
            // are returned, so the caller runs no adjustment.
            if (!insured.Participant.HasDateOfBirth && command.FieldValue == null)
                return new BaseUpdaterInformation();

            // A null value on an insured that had a date still flags HasDateOfBirth (birth date
            // entry, as the insured BirthDate updater does) and stores a null date; the age is
            // then not recomputed from the missing date.
            insured.Participant.HasDateOfBirth = true;
            insured.Participant.DateOfBirth = _updaterValueHelper.GetNullableDateTime(command.FieldValue);

            // The age is only recomputed from a parsed date, using the age calculation method
            // supplied by the current information service; with no date, the previous age is kept.
            if (insured.Participant.DateOfBirth.HasValue)
            {
                var recalculatedAge = insured.RetainedAge(_currentInformationService.GetAgeCalculationMethod());

                insured.Participant.Age = recalculatedAge;
            }

            // The rule name is returned whenever a value was stored, including a null date on an
            // insured that previously had one.
            var information = new BaseUpdaterInformation
            {
                NotificationRuleSet = new List<string> { "OwnerWaiver_BirthDate" },
            };

            return information;
        }
    }
}

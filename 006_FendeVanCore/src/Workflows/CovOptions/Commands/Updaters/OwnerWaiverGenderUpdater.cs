/*
 * Maps the field text to the stored gender code of the owner waiver insured and returns no rule
 * names, so no adjustment follows.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    [Bind("OwnerWaiverGender")]
    public class OwnerWaiverGenderUpdater : IOwnerWaiverFieldUpdater
    {
        public async Task<BaseUpdaterInformation> Update(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var coverageInsured = coverageToUpdate.InsuredCoverages.First();
            var insured = coverageInsured.Insured;

            insured.Participant.Gender = GetValue(command.FieldValue);

            return new BaseUpdaterInformation();
        }

        private string GetValue(string fieldValue)
        {
            // Matching ignores case, so "male" or "0" gives "M" and "FEMALE" or "1" gives "F"; any
            // other text throws, and a null value fails on the Equals call itself.
            if (fieldValue.Equals("Male", StringComparison.InvariantCultureIgnoreCase)
                || fieldValue.Equals("0", StringComparison.InvariantCultureIgnoreCase))
                return "M";

            if (fieldValue.Equals("Female", StringComparison.InvariantCultureIgnoreCase)
                || fieldValue.Equals("1", StringComparison.InvariantCultureIgnoreCase))
                return "F";

            throw new Exception("Unable to parse Gender value.");
        }
    }
}

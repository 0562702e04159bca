/*
 * Sets the coverage's premium increase from a field value that names an enum member.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("PremiumIncrease")]
    public class PremiumIncreaseUpdater : ICoverageFieldUpdater
    {
        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // The value is written onto the coverage passed in. This updater does no save and
            // returns an empty result.
            coverageToUpdate.PremiumIncrease = GetValue(command.FieldValue);
            return new CoverageUpdaterInformation();
        }

        private PremiumIncrease? GetValue(string fieldValue)
        {
            // Only the exact texts "Zero", "Five" and "Ten" match. Any other text, such as "5",
            // "zero" or null, returns null and clears the setting.
            switch (fieldValue)
            {
                case "Zero":
                    return PremiumIncrease.Zero;
                case "Five":
                    return PremiumIncrease.Five;
                case "Ten":
                    return PremiumIncrease.Ten;
                default:
                    return null;
            }
        }
    }
}

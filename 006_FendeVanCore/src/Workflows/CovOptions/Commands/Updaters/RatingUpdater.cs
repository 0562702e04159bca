/*
 * Stores the field text as the coverage's permanent table rating and returns no rule names.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    [Bind("Rating")]
    public class RatingUpdater : IOptionalBenefitFieldUpdater
    {
        public async Task<BaseUpdaterInformation> Update(UpdateOptionalBenefitCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            coverageToUpdate.PermTableRating = GetValue(command.FieldValue);
            return new BaseUpdaterInformation();
        }

        private int GetValue(string fieldValue)
        {
            // Text that is not a whole number falls back to zero; for example, "150" stores 150,
            // while an empty or "abc" value stores 0.
            if (int.TryParse(fieldValue, out int fieldValueAsInteger))
                return fieldValueAsInteger;

            return 0;
        }
    }
}

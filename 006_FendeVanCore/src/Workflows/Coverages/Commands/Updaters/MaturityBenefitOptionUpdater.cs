/*
 * Sets the coverage's maturity benefit option from a field value that names an enum member.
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
    [Bind("MaturityBenefitOption")]
    public class MaturityBenefitOptionUpdater : ICoverageFieldUpdater
    {
        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // The result is written onto the coverage passed in, and no save happens here.
            coverageToUpdate.MaturityBenefitOption = GetValue(command.FieldValue);
            return new CoverageUpdaterInformation();
        }

        private MaturityBenefitOption? GetValue(string fieldValue)
        {
            // Matching is exact and case-sensitive. "FourYears" and "HeightYears" pick their
            // members, and any other text, such as null or "fouryears", returns null, which clears
            // the option.
            switch (fieldValue)
            {
                case "FourYears":
                    return MaturityBenefitOption.FourYears;
                case "HeightYears":
                    return MaturityBenefitOption.HeightYears;
                default:
                    return null;
            }
        }
    }
}

/*
 * Sets the cost-of-insurance type code on a coverage's first child coverage, mapping a numeric
 * field value to a code string and saving at once.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("ChangeCostOfInsuranceType")]
    public class ChildCoverageCostOfInsuranceTypeUpdater : ICoverageFieldUpdater
    {
        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // Only the first child coverage is changed. A coverage without children is left alone
            // and nothing is saved.
            var childCoverage = coverageToUpdate.ChildCoverages.FirstOrDefault();
            if (childCoverage == null)
                return new CoverageUpdaterInformation();
          
            childCoverage.CostOfInsuranceType = GetValue(command.FieldValue);

            // The save runs here, so the new code is written before the empty result is returned.
            await dbContext.SaveChangesAsync();

            return new CoverageUpdaterInformation();
        }

        private string GetValue(string fieldValue)
        {
            // Values "1" to "7" each map to one code. Any other input, including null, falls to
            // the default, so "9" gives "BASE_LEVEL", the same as "1".
            switch (fieldValue)
            {
                case "1":
                    return "BASE_LEVEL";
                case "2":
                    return "BASE_YRT70";
                case "3":
                    return "BASE_YRT85";
                case "4":
                    return "BASE_YRT100";
                case "5":
                    return "BASE_LIMPAY10";
                case "6":
                    return "BASE_LIMPAY15";
                case "7":
                    return "BASE_LIMPAY20";
                default:
                    return "BASE_LEVEL";
            }
        }
    }
}

/*
 * Writes a start year from the field value onto the first transaction of the coverage's first
 * child coverage, then saves. Two field names share this updater.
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
    [Bind("ChangeCostOfInsuranceYear")]
    [Bind("ReducedPaidUpYear")]
    public class ChildCoverageTransactionYearUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public ChildCoverageTransactionYearUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }
        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // With no child coverage, or a child without transactions, the method returns an empty
            // result before any save.
            var childCoverage = coverageToUpdate.ChildCoverages.FirstOrDefault();
            if (childCoverage == null)
                return new CoverageUpdaterInformation();

            var transaction = childCoverage.Transactions.FirstOrDefault();
            if (transaction == null)
                return new CoverageUpdaterInformation();

            int? year = _updaterValueHelper.GetNullableInt(command.FieldValue);
            // A null from the helper leaves StartYear as it was, and the save still runs.
            if (year != null)
                transaction.StartYear = year;
            
            // The save writes every pending change in the context, not only StartYear.
            await dbContext.SaveChangesAsync();

            return new CoverageUpdaterInformation();
        }
    }
}

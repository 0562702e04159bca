/*
 * Writes a start age, taken from the field value, onto the first transaction of the coverage's
 * first child coverage. Two field names share this updater.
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
    [Bind("ChangeCostOfInsuranceAge")]
    [Bind("ReducedPaidUpAge")]
    public class ChildCoverageTransactionAgeUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public ChildCoverageTransactionAgeUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // Both lookups stop early with an empty result when there is no child coverage or the
            // child has no transactions, and nothing is saved then.
            var childCoverage = coverageToUpdate.ChildCoverages.FirstOrDefault();
            if (childCoverage == null)
                return new CoverageUpdaterInformation();

            var transaction = childCoverage.Transactions.FirstOrDefault();
            if (transaction == null)
                return new CoverageUpdaterInformation();

            int? age = _updaterValueHelper.GetNullableInt(command.FieldValue);
            // A null from the helper keeps the existing StartAge, but the save below still runs.
            if (age != null)
                transaction.StartAge = age;

            // The save writes every pending change in the context, not only StartAge.
            await dbContext.SaveChangesAsync();

            return new CoverageUpdaterInformation();
        }
    }
}

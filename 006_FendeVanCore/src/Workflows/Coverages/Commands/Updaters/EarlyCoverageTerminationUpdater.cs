/*
 * Handles the CoverageEarlyExpiry field. It reads the command's value as a bool, stores it on the
 * coverage, and derives CoverageDuration from it. Only the in-memory entity changes; the dbContext
 * argument is not used, and the returned information carries no flags or rule sets.
 */
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("CoverageEarlyExpiry")]	
	public class EarlyCoverageTerminationUpdater : ICoverageFieldUpdater
	{
		private readonly IUpdaterValueHelper _updaterValueHelper;

		public EarlyCoverageTerminationUpdater(IUpdaterValueHelper updaterValueHelper)
		{
			_updaterValueHelper = updaterValueHelper;
		}
		
		public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			var earlyCoverageTerminationValue = _updaterValueHelper.GetBool(command.FieldValue);
			coverageToUpdate.EarlyCoverageTermination = earlyCoverageTerminationValue;
			// When early termination is on, the duration copies the initial guaranteed premium
			// period. Turning it off sets the duration to null, and turning it on again copies the
			// period once more.
			coverageToUpdate.CoverageDuration = earlyCoverageTerminationValue ? coverageToUpdate.InitialGuaranteedPremiumPeriod : null;

			return new CoverageUpdaterInformation();
		}
	}
}

/*
 * Handles the SolveByPaymentFrequency field by reading the value as an int and writing it to the
 * payment mode of the coverage's policy. The value is stored on the policy, not on the coverage
 * itself, and the dbContext is not used.
 */
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("SolveByPaymentFrequency")]
	public class PaymentModeUpdater : ICoverageFieldUpdater
	{
		private readonly IUpdaterValueHelper _updaterValueHelper;

		public PaymentModeUpdater(IUpdaterValueHelper updaterValueHelper)
		{
			_updaterValueHelper = updaterValueHelper;
		}
		
		public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			// Policy must be loaded on the coverage, because a null Policy throws here.
			coverageToUpdate.Policy.PaymentMode = _updaterValueHelper.GetInt(command.FieldValue);
			
			return new CoverageUpdaterInformation();
		}
	}
}

/*
 * Handles the SpecifyPayment and SolveByPaymentAmount fields by writing the value, as a nullable
 * decimal, onto the coverage's premium-amount transaction with sub type PremiumAmountSpecified.
 * Only transactions already loaded on the coverage are searched, and if none matches, nothing
 * changes. Both paths return empty information, so no rules or subtext logic are requested.
 */
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("SpecifyPayment")]
	[Bind("SolveByPaymentAmount")]
	public class SpecifyPaymentUpdater : ICoverageFieldUpdater
	{
		private readonly IUpdaterValueHelper _updaterValueHelper;
		
		public SpecifyPaymentUpdater(IUpdaterValueHelper updaterValueHelper)
		{
			_updaterValueHelper = updaterValueHelper;
		}
		
		public virtual async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			// When several transactions match, only the first one is updated.
			var premiumAmountTransaction = coverageToUpdate.Transactions
				.FirstOrDefault(ct => ct.TransactionType == TransactionType.PremiumAmount 
				                      && ct.SubType == TransactionSubType.PremiumAmountSpecified);
			
			if(premiumAmountTransaction == null) return new CoverageUpdaterInformation();

			premiumAmountTransaction.Amount = _updaterValueHelper.GetNullableDecimal(command.FieldValue);
			
			return new CoverageUpdaterInformation();
		}
	}
}

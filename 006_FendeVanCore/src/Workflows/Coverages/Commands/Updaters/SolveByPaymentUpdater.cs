/*
 * Toggles solve-by-payment for a coverage through an optional helper resolved from the kernel. It
 * then turns off quick compare on the policy when the coverage ends up in solve-by-payment mode.
 * The returned information always requests subtext logic, even when no helper is bound and nothing
 * else changes.
 */
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("SolveByPayment")]
	public class SolveByPaymentUpdater : ICoverageFieldUpdater
	{
		private readonly IFendeVanKernel _fendeVanKernel;
		private readonly ICoverageTransactionHelper _coverageTransactionHelper;

		public SolveByPaymentUpdater(IFendeVanKernel fendeVanKernel, 
			ICoverageTransactionHelper coverageTransactionHelper)
		{
			_fendeVanKernel = fendeVanKernel;
			_coverageTransactionHelper = coverageTransactionHelper;
		}

		public virtual async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			var information = new CoverageUpdaterInformation
			{
				TriggerSubtextLogic = true
			};

			// TryGet yields null when nothing is bound, and in that case only the flag is
			// returned.
			var coverageSolveByPaymentHelper = _fendeVanKernel.TryGet<ICoverageSolveByPaymentHelper>();
			
			if(coverageSolveByPaymentHelper == null) return information;
			
			var coverageSolveByPaymentInformation = new CoverageSolveByPaymentInformation(coverageToUpdate.CoverageId, 
				coverageToUpdate.Transactions.FirstOrDefault()?.Frequency, command.ConnectionId);
			
			await coverageSolveByPaymentHelper.ToggleAsync(coverageSolveByPaymentInformation, dbContext);
			
			// The check runs after the toggle so that it sees the new state. Quick compare is only
			// ever cleared here and is never set back to true.
			if(await _coverageTransactionHelper.IsSolveByPaymentAsync(coverageToUpdate.CoverageId, dbContext))
			{
				coverageToUpdate.Policy.QuickCompareEnabled = false;
			}
			
			return information;
		}
	}
}

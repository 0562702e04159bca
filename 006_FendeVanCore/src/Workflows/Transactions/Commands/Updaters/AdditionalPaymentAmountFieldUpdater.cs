/*
 * Applies the command's field value to a transaction's Amount. The value is read as a nullable
 * decimal: when one comes back it replaces Amount; when none comes back Amount is left unchanged
 * and a payments-refresh entry is queued on the shared updater information. That information
 * object is returned for the caller to act on.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Payments.Commands.Information;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
	[Bind("AdditionalPaymentAmount")]
	public class AdditionalPaymentAmountFieldUpdater : ITransactionFieldUpdater
	{
		private readonly IUpdaterValueHelper _updaterValueHelper;

		public AdditionalPaymentAmountFieldUpdater(IUpdaterValueHelper updaterValueHelper)
		{
			_updaterValueHelper = updaterValueHelper;
		}

		public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate, IFendeVanDbContext dbContext,
			TransactionUpdaterInformation transactionUpdaterInformation)
		{
			var decimalValue = _updaterValueHelper.GetNullableDecimal(command.FieldValue);
		
			if (decimalValue != null)
			{
				transactionToUpdate.Amount = decimalValue;
			}
			else
			{
				transactionUpdaterInformation.HubInformationList.Add(new RefreshPaymentsHubInformation());
			}
			return transactionUpdaterInformation;
		}
	}
}

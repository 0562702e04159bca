/*
 * Finds the transaction configuration for a transaction type, optionally narrowed by sub type and
 * tertiary type, from the policy product's configuration section. The first Get uses the given
 * policy product or the current one and returns null when the transaction list is missing or
 * empty. Otherwise it forwards the list and filters to the second Get, whose parameter order puts
 * the list first.
 */
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Configurations.Transactions
{
	[Bind]
	public class TransactionConfigurationHelper: ITransactionConfigurationHelper
	{
		#region dependencies

		private readonly ICurrentInformationService _currentInformationService;

		public TransactionConfigurationHelper(ICurrentInformationService currentInformationService)
		{
			_currentInformationService = currentInformationService;
		}

		#endregion

		/// <summary>
		/// Sub type and tertiary type default to null, so they are matched only when the caller
		/// supplies them.
		/// </summary>
		public TransactionConfiguration Get(TransactionType type, TransactionSubType? subType = null, TransactionTertiaryType? tertiaryType = null, PolicyProduct policyProduct = null)
		{
			policyProduct = policyProduct ?? _currentInformationService.GetPolicyProduct();
			var transactionConfigurationList = ((PolicyProductOLifEExtension) policyProduct.OLifEExtension).PolicyProductConfiguration.PolicyConfigurationSection?.TransactionConfigurationList;

			if (transactionConfigurationList == null || !transactionConfigurationList.Any())
				return null;

			return Get(transactionConfigurationList, type, subType, tertiaryType);
		}

		public TransactionConfiguration Get(System.Collections.Generic.List<TransactionConfiguration> transactionConfigurationList, TransactionType type, TransactionSubType? subType = null, TransactionTertiaryType? tertiaryType = null)
		{
			if (!transactionConfigurationList.Any())
				return null;

			// A null filter acts as a wildcard. A request for type T with no sub type returns the
			// first T entry whatever its sub type, while T with sub type S skips T entries that
			// have other sub types. The first match in list order is returned.
			return transactionConfigurationList.Where(x => x.TransactionType == type
			                                               && (!subType.HasValue || x.SubType == subType.Value)
			                                               && (!tertiaryType.HasValue || x.TertiaryType == tertiaryType.Value)).FirstOrDefault();
		}
	}
}

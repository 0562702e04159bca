/*
 * Decides which transaction types an annuity offers and whether each is enabled, using a policy
 * annuity product manager resolved from the kernel at call time. An annuity with no transactions
 * yet enables only PremiumAmount. Otherwise a type is enabled when the manager maps it to at least
 * one sub-type.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
	[Bind]
	public class AnnuityTransactionTypesListHelper : IAnnuityTransactionTypesListHelper
	{
		private readonly IFendeVanKernel _fendeVanKernel;

		public AnnuityTransactionTypesListHelper(IFendeVanKernel fendeVanKernel)
		{
			_fendeVanKernel = fendeVanKernel;
		}

		public Dictionary<TransactionType, bool> Retrieve(Annuity annuity)
		{
			var dictTransactionTypeState = new Dictionary<TransactionType, bool>();
			if (annuity == null)
				return dictTransactionTypeState;
			
			// TryGet lets a missing binding produce an empty dictionary rather than an exception,
			// the same result as a null annuity.
			var policyAnnuityProductManager = _fendeVanKernel.TryGet<IPolicyAnnuityProductManager>();
			if(policyAnnuityProductManager == null)
				return dictTransactionTypeState;

			var caseTransactionTypes = policyAnnuityProductManager.RetrieveAvailableCaseTransactionTypes(annuity);
			var caseTransactionTypesWithSubTypes = policyAnnuityProductManager.RetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(annuity);

			// Dictionary.Add throws if the available types list the same type twice.
			foreach (var caseTransactionType in caseTransactionTypes)
			{
				if (!annuity.Transactions.Any())
				{
					dictTransactionTypeState.Add(
						caseTransactionType,
						caseTransactionType == TransactionType.PremiumAmount
					);
				}
				else
				{
					// A type absent from the sub-type map leaves caseTransactionSubTypes null, so
					// it is marked disabled instead of failing.
					caseTransactionTypesWithSubTypes.TryGetValue(caseTransactionType, out var caseTransactionSubTypes);
					dictTransactionTypeState.Add(
						caseTransactionType,
						(caseTransactionSubTypes != null) && caseTransactionSubTypes.Any()
					);
				}
			}

			return dictTransactionTypeState;
		}
	}
}

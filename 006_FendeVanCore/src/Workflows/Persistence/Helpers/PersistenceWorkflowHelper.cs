/*
 * Loads a fully populated policy entity for copying. The schema overload opens that schema's
 * portfolio context and delegates to the context overload. That overload gets a mediator for the
 * policy from the policy-specific mediator helper and sends it an EagerLoadPolicyEntityQuery with
 * proxy creation off. It returns the Policy found in the response's Data.
 */
using AutoMapper;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using FendeVan.Core.Workflows.Persistence.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Persistence.Helpers
{
	[Bind]
	public class PersistenceWorkflowHelper : IPersistenceWorkflowHelper
	{
		#region Private Properties

		private readonly IPolicySpecificMediatorHelper _policySpecificMediatorHelper;
		private readonly IPersistenceHelper _persistenceHelper;

		#endregion Private Properties

		#region Ctors

		public PersistenceWorkflowHelper(IPolicySpecificMediatorHelper policySpecificMediatorHelper, IPersistenceHelper persistenceHelper)
		{
			_policySpecificMediatorHelper = policySpecificMediatorHelper;
			_persistenceHelper = persistenceHelper;

		}

		#endregion Ctors

		public async Task<Policy> GetPolicyEntity(SchemaName sourceSchema, int policyId)
		{
			//Eager load policy entities for mapping
			var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(sourceSchema);
			return await GetPolicyEntity(sourceDbContext, policyId);
		}
		/// <summary>
		/// The mediator is awaited first and the query second, and both receive the caller's
		/// context, so the load runs against that context. CopyPolicyHelper calls this overload
		/// with its own source context.
		/// </summary>
		public async Task<Policy> GetPolicyEntity(IFendeVanDbContext dbContext, int policyId)
		{
			//Eager load policy entities for mapping
			var sourcePolicyEntity = (await (await _policySpecificMediatorHelper.GetInstance(policyId, dbContext))
				.RequestAsync(new EagerLoadPolicyEntityQuery()
				{
					PolicyId = policyId,
					ProxyCreationEnabled = false,
					SourceDbContext = dbContext
				})).Data.Policy;
			return sourcePolicyEntity;
		}
	}
}

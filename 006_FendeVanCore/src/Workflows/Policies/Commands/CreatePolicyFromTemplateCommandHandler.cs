/*
 * Copies a policy from the Template schema into a new Workspace policy under the given parent
 * portfolio, then adjusts the copy. HandleAsync reads the template policy's product details and
 * uses the product group and product code to pick a copy helper. That helper performs the copy
 * with the mapping engine built in the constructor. All later steps work on the new policy id in
 * one Workspace context: they roll last-year transactions when back-dating is not allowed, rename
 * the policy, optionally override the insured from client data, and run an optional post-create
 * hook. The override and the hook each end with a save of that context.
 */
using AutoMapper;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Persistence.Helpers;
using FendeVan.Core.Workflows.Policies.Commands.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
	[Bind]
	public class CreatePolicyFromTemplateCommandHandler : IAsyncRequestHandler<CreatePolicyFromTemplateCommand, CreatePolicyFromTemplateCommandResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		/// <summary>
		/// Built once in the constructor and handed to every copy this handler runs.
		/// </summary>
		private readonly IMapper _caseTemplateToCommonMappingEngine;
		private readonly IFendeVanKernel _fendeVanKernel;
		private readonly IOverrideInsuredHelper _overrideInsuredHelper;
		private readonly IPersistenceHelper _persistenceHelper;
		private readonly IPolicyNameHelper _policyNameHelper;

		public CreatePolicyFromTemplateCommandHandler(
			IFendeVanDbContextFactory dbContextFactory,
			IFendeVanKernel fendeVanKernel,
			IOverrideInsuredHelper overrideInsuredHelper,
			IPersistenceHelper persistenceHelper,
			IPolicyNameHelper policyNameHelper)
		{
			_fendeVanKernel = fendeVanKernel;
			_overrideInsuredHelper = overrideInsuredHelper;
			_persistenceHelper = persistenceHelper;
			_dbContextFactory = dbContextFactory;
			_policyNameHelper = policyNameHelper;
			// A mapper configuration bound under this name takes precedence; otherwise the
			// core's copy map (IdRemoverAutoMapperConfiguration, keys left for the copy to set) is resolved.
			var autoMapperConfiguration = fendeVanKernel.TryGet<IAutoMapperConfiguration>("CaseTemplateToCommonAutoMapper")
				?? fendeVanKernel.Get<IdRemoverAutoMapperConfiguration>();

			_caseTemplateToCommonMappingEngine = autoMapperConfiguration.GetMappingEngine();
		}

		public async Task<CreatePolicyFromTemplateCommandResponse> HandleAsync(CreatePolicyFromTemplateCommand command)
		{
			var commandResponse = new CreatePolicyFromTemplateCommandResponse();
			var portfolioDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(SchemaName.Template);
			var dbContext = _dbContextFactory.Get(SchemaName.Workspace);
			// The default name is worked out against the Workspace context before the copy runs,
			// and is applied to the new policy further down.
			var policyName = await _policyNameHelper.GetDefaultName(command.ParentPortfolioId, dbContext);
			// If no template policy has this id, FirstOrDefaultAsync returns null, and the next
			// statement throws a NullReferenceException.
			var policyInformation = await portfolioDbContext.Policies.Where(p => p.PolicyId == command.PolicyId)
							.Select(p => new
							{
								p.PolicyProductCode,
								p.PolicyProductGroupCode,
								p.PolicyProductType,
								p.IssueStateCode,
								p.AllowBackDating
							}).FirstOrDefaultAsync();
			// The copy helper is resolved by product group code, cast to int, and by product code,
			// so different products can copy in different ways.
			var policyHelper = _fendeVanKernel.Get<ICopyPolicyHelper>((int)policyInformation.PolicyProductGroupCode,
																				   policyInformation.PolicyProductCode);

			var copyInformation = await policyHelper.Copy(new Workflows.Persistence.Helpers.Information.CopyPolicyInformation()
			{
				MappingEngine = _caseTemplateToCommonMappingEngine,
				ParentPortfolioId = command.ParentPortfolioId,
				PolicyId = command.PolicyId,
				SourceSchema = SchemaName.Template,
				DestinationSchema = SchemaName.Workspace
			});

			// The response carries the id of the new Workspace policy, not the template id it was
			// copied from.
			commandResponse.PolicyId = copyInformation.PolicyId;

			// OpenedLastYearCase is set only on this branch; when back-dating is allowed it keeps
			// its default of false.
			if (!policyInformation.AllowBackDating)
			{
				var helper = _fendeVanKernel.Get<IUpdateTransactionsFromLastYearHelper>();
				commandResponse.OpenedLastYearCase = await helper.Update(copyInformation.PolicyId);
			}

			// The Z.EntityFramework.Plus batch update runs as SQL right away, without loading the
			// policy or waiting for SaveChangesAsync.
			await
				dbContext.Policies.Where(p => p.PolicyId == commandResponse.PolicyId)
					.UpdateAsync(p => new Policy() {Name = policyName});

			if (command.ClientInformation != null)
			{
				// This takes the first insured of the copied policy; if the copy created none, the
				// override receives null.
				var clientInformation =
					await dbContext.Insureds.FirstOrDefaultAsync(i => i.PolicyId == commandResponse.PolicyId);
				var policyProductHelper = _fendeVanKernel.Get<IPolicyProductHelper>();
				var policyProduct = policyProductHelper.GetPolicyProduct(policyInformation.PolicyProductCode,
																			 policyInformation.IssueStateCode);


				// The cast requires the product's OLifEExtension to be a
				// PolicyProductOLifEExtension; any other type throws InvalidCastException.
				PolicyProductConfiguration policyProductConfiguration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration;
				_overrideInsuredHelper.Override(clientInformation, command.ClientInformation, policyProduct,
												policyProductConfiguration);
				// Saves the changes that the override made to the tracked insured.
				await dbContext.SaveChangesAsync();
			}
			// TryGet returns null when nothing is bound, so the post-create hook is optional.
			var postCreatePolicyHelper = _fendeVanKernel.TryGet<IPostCreatePolicyHelper>();

			if (postCreatePolicyHelper != null)
			{
				// The policy is loaded into the same context that is passed to the hook, so the
				// save below stores the hook's changes.
				var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == commandResponse.PolicyId);
				await postCreatePolicyHelper.TriggerLogic(policy, dbContext);
				await dbContext.SaveChangesAsync();
			}

			return commandResponse;
		}
	}
}

/*
 * Copies one policy with its insureds and annuities into another schema, then rebuilds the
 * insured-annuity rows against the new ids. It uses the request's preloaded policy or loads one,
 * fills a Guid-keyed mapping dictionary from the source, maps and saves a new Policy, then fills
 * the dictionary again from the saved copy. A second save stores the remapped rows, and generic
 * metadata is then copied between the two policy ids.
 */
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using FendeVan.Core.Workflows.Persistence.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Persistence.Helpers.TalbeRio
{
	public class CopyPolicyHelper : ICopyPolicyHelper
	{
		private readonly IPersistenceHelper _persistenceHelper;
		private readonly IPersistenceMappingHelper _persistenceMappingHelper;
		private readonly IFendeVanKernel _fendeVanKernel;
		private readonly IGenericMetadataHelper _genericMetadataHelper;

		public CopyPolicyHelper(IPersistenceMappingHelper persistenceMappingHelper, IPersistenceHelper persistenceHelper, IFendeVanKernel fendeVanKernel, IGenericMetadataHelper genericMetadataHelper)
		{
			_persistenceMappingHelper = persistenceMappingHelper;
			_persistenceHelper = persistenceHelper;
			_fendeVanKernel = fendeVanKernel;
			_genericMetadataHelper = genericMetadataHelper;
		}
		public async Task<CopyPolicyResult> Copy(CopyPolicyInformation request)
		{
			var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(request.SourceSchema);
			var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(request.DestinationSchema);
			var entityMappings = new Dictionary<Guid, EntityMapping>(); // Mapping S guid to D int

			var policyEntity = await GetPolicyEntity(sourceDbContext, request);
			_persistenceMappingHelper.PopulateEntityMapping(policyEntity, entityMappings, true);

			// This query is deferred: it is enumerated later inside the remapping call and reads
			// the source entity's annuities at that point.
			var originalInsuredAnnuityList = policyEntity.Annuities.SelectMany(a => a.InsuredAnnuities);

			var newPolicyEntity = request.MappingEngine.Map<Policy>(policyEntity);
			newPolicyEntity.PortfolioId = request.ParentPortfolioId;
			// Each insured's participant is moved to the new parent portfolio along with the
			// policy.
			foreach (var insured in newPolicyEntity.Insureds.Select(i => i.Participant))
			{
				insured.PortfolioId = request.ParentPortfolioId;
			}
			destinationDbContext.Policies.Add(newPolicyEntity);
			await destinationDbContext.SaveChangesAsync(request.PreserveDates);

			// This runs after the save so the copy's generated ids are recorded against the same
			// dictionary keys.
			_persistenceMappingHelper.PopulateEntityMapping(newPolicyEntity, entityMappings, false);
			_persistenceMappingHelper.ResetMappingIdentifierForEntitiesWithinTheGivenPolicy(newPolicyEntity, new List<EntityType>() { EntityType.Insured, EntityType.Annuity });

			foreach (
				var insuredAnnuity in _persistenceMappingHelper.RemapIdsWithNewlyCreatedInsuredAndAnnuityIds(originalInsuredAnnuityList, entityMappings)
				)
			{
				destinationDbContext.InsuredAnnuities.Add(insuredAnnuity);
			}

			// This second save is needed because the remapped insured-annuity rows depend on ids
			// that exist only after the first save.
			await destinationDbContext.SaveChangesAsync(request.PreserveDates);
			await _genericMetadataHelper.CopyGenericMetadataBetweenPolicy(sourceDbContext, destinationDbContext, policyEntity.PolicyId, newPolicyEntity.PolicyId);

			return new CopyPolicyResult()
			{
				PolicyId = newPolicyEntity.PolicyId,
				Success = true
			};
		}

		/// <summary>
		/// Returns a preloaded Policy when one is given. Copies started by CopyPortfolioHelper
		/// leave Policy null, so they load it through IPersistenceWorkflowHelper.
		/// </summary>
		private async Task<Policy> GetPolicyEntity(IFendeVanDbContext dbContext, CopyPolicyInformation request)
		{
			if (request.Policy != null)
				return request.Policy;
			return await _fendeVanKernel.TryGet<IPersistenceWorkflowHelper>().GetPolicyEntity(dbContext, request.PolicyId);
		}
	}
}

/*
 * Copies one policy and its related entities from a source schema into a destination schema, under
 * a given parent portfolio. The source policy is either supplied by the caller or loaded, and its
 * ids are recorded in a shared entityMappings dictionary. It is then mapped to a new Policy and
 * saved, which creates the new ids. The new entities are recorded in the same dictionary, so
 * coverage parent/child links, insured-coverage rows and insured-relation rows can be rewritten to
 * the new ids and saved in a second pass. Generic metadata is copied last, because it needs both
 * policy ids.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Persistence.Helpers
{
    [Bind]
    public class CopyPolicyHelper : ICopyPolicyHelper
    {
        #region Constructor
        public CopyPolicyHelper(
    
             IPersistenceMappingHelper persistenceMappingHelper,
             IPersistenceHelper persistenceHelper,
             IFendeVanKernel fendeVanKernel,
             IGenericMetadataHelper genericMetadataHelper
        )
        {
            _persistenceMappingHelper = persistenceMappingHelper;
            _persistenceHelper = persistenceHelper;
            _fendeVanKernel = fendeVanKernel;
            _genericMetadataHelper = genericMetadataHelper;
        }

        #endregion

        #region Public Methods

        public async Task<CopyPolicyResult> Copy(CopyPolicyInformation request)
        {
           
            // Both saves use this one context instance, and it is also the target of the metadata
            // copy.
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(request.DestinationSchema);

            // Keyed by Guid, this is filled twice: first from the source entities (flag true),
            // then from the new entities (flag false) after the first save, so that old and new
            // ids can be paired.
            var entityMappings = new Dictionary<System.Guid, EntityMapping>();

            #region Product source policy entities
            var policyEntity = await GetPolicyEntity(request);
            _persistenceMappingHelper.PopulateEntityMapping(policyEntity, entityMappings, true);

            // These deferred queries read the source entity's Coverages and Insureds, so those
            // collections must be loaded. The join rows are rebuilt separately after the new ids
            // exist.
            var originalInsuredCoverageList = policyEntity.Coverages.SelectMany(co => co.InsuredCoverages);
            var originalInsuredRelationList = policyEntity.Insureds.SelectMany(co => co.InsuredParentRelations);
            // The coverage hierarchy is captured from the source now, because the new coverage ids
            // are unknown until the first save.
            var originalCoverageChildrenList = _persistenceMappingHelper.GenerateParentCoverageToChildrenCoveragesMapping(policyEntity);
            #endregion
            #region save new policy

            var newPolicyEntity = request.MappingEngine.Map<Policy>(policyEntity);
            newPolicyEntity.PortfolioId = request.ParentPortfolioId;

            // Participants are also moved to the destination portfolio; otherwise they would keep
            // the source PortfolioId.
            foreach (var participant in newPolicyEntity.Insureds.Select(i => i.Participant))
            {
                participant.PortfolioId = request.ParentPortfolioId;
            }

            destinationDbContext.Policies.Add(newPolicyEntity);
            // This save assigns database keys to the new policy and its mapped children.
            // request.PreserveDates goes to this overload, while the second save passes true.
            await destinationDbContext.SaveChangesAsync(request.PreserveDates);

            #endregion
            
            #region Finish off by syncing other related entities

            _persistenceMappingHelper.PopulateEntityMapping(newPolicyEntity, entityMappings, false);
            // Coverage links are remapped before insured and coverage mapping identifiers are
            // reset, and both happen before the join rows are rebuilt from entityMappings.
            _persistenceMappingHelper.RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(newPolicyEntity, originalCoverageChildrenList, entityMappings);
            _persistenceMappingHelper.ResetMappingIdentifierForEntitiesWithinTheGivenPolicy(newPolicyEntity, new List<EntityType> { EntityType.Insured, EntityType.Coverage});
            var newInsuredCoverageList =
                _persistenceMappingHelper.RemapIdsWithNewlyCreatedInsuredAndCoverageIds(
                    originalInsuredCoverageList, entityMappings);
            var newInsuredRelationList = _persistenceMappingHelper.RemapIdsWithNewlyCreatedInsuredRelationIds(originalInsuredRelationList, entityMappings);

            // The remapped join rows are attached here and written by the second save below.
            foreach (var insuredCoverage in newInsuredCoverageList)
            {
                destinationDbContext.InsuredCoverages.Add(insuredCoverage);
            }

            foreach (var insuredRelation in newInsuredRelationList)
            { 
                destinationDbContext.InsuredRelations.Add(insuredRelation);
            }

            await destinationDbContext.SaveChangesAsync(true);
            #endregion

            // A separate context is opened for the source schema. newPolicyEntity.PolicyId exists
            // only after the first save.
            await _genericMetadataHelper.CopyGenericMetadataBetweenPolicy(
                _persistenceHelper.GetFendeVanPortfolioDbContext(request.SourceSchema),
                destinationDbContext, policyEntity.PolicyId, newPolicyEntity.PolicyId);

            // The returned PolicyId is the database key generated for the copy.
            return new CopyPolicyResult{PolicyId = newPolicyEntity.PolicyId, Success = true};
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A policy on the request is used as given, with no database read. Otherwise
        /// IPersistenceWorkflowHelper is resolved from the kernel on each call and loads the policy
        /// by SourceSchema and PolicyId.
        /// </summary>
        private async Task<Policy> GetPolicyEntity(CopyPolicyInformation request)
        {
            if (request.Policy != null)
                return request.Policy;

            return await _fendeVanKernel.Get<IPersistenceWorkflowHelper>()
                .GetPolicyEntity(request.SourceSchema,
                request.PolicyId);
        }

        #endregion

        #region Fields

        readonly IPersistenceHelper _persistenceHelper;
        readonly IPersistenceMappingHelper _persistenceMappingHelper;
        readonly IFendeVanKernel _fendeVanKernel;
        private readonly IGenericMetadataHelper _genericMetadataHelper;

        #endregion
    }
}

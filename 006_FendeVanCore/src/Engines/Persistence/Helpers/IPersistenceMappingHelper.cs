/*
 * Contract for the mapping steps used when a policy's entities are persisted and receive new ids.
 * It records entity mappings keyed by Guid and captures parent-to-children coverage ids. It then
 * uses those mappings to rewrite insured-coverage, insured-relation and insured-annuity links, and
 * coverage children, from old ids to new ones.
 */
using System.Collections.Generic;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Persistence.Helpers
{
    public interface IPersistenceMappingHelper : IScopedDependency
    {
        /// <summary>
        /// Fills the given dictionary in place; setOriginalId is passed through to decide how
        /// original ids are recorded.
        /// </summary>
        void PopulateEntityMapping(Policy policyEntity, Dictionary<System.Guid, EntityMapping> entityMappings,
            bool setOriginalId);

        /// <summary>
        /// This generates a mapping giving this structure Key = coverageId (self registered parent) and Value = Enumerable of coverageIds (children)
        /// </summary>
        /// <param name="policyEntity">policy entity</param>
        /// <returns>Dictionary containing all children list of self registered coverages</returns>
        Dictionary<int, List<int>> GenerateParentCoverageToChildrenCoveragesMapping(Policy policyEntity);

        /// <summary>
        /// Returns a new list instead of editing the input, so callers use the returned list.
        /// </summary>
        List<InsuredCoverage> RemapIdsWithNewlyCreatedInsuredAndCoverageIds(IEnumerable<InsuredCoverage> originalInsuredCoverageList,
            Dictionary<System.Guid, EntityMapping> entityMappings);

        List<InsuredRelation> RemapIdsWithNewlyCreatedInsuredRelationIds(IEnumerable<InsuredRelation> originalInsuredRelationList,
            Dictionary<System.Guid, EntityMapping> entityMappings);

        List<InsuredAnnuity> RemapIdsWithNewlyCreatedInsuredAndAnnuityIds(IEnumerable<InsuredAnnuity> originalInsuredAnnuityList,
            Dictionary<System.Guid, EntityMapping> entityMappings);

        /// <summary>
        /// originalCoverageChildrenList has the same Dictionary&lt;int, List&lt;int&gt;&gt; shape
        /// that GenerateParentCoverageToChildrenCoveragesMapping returns; results are written onto
        /// policyEntity, since nothing is returned.
        /// </summary>
        void RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(Policy policyEntity,
            Dictionary<int, List<int>> originalCoverageChildrenList, Dictionary<System.Guid, EntityMapping> entityMappings);

        /// <summary>
        /// Only the entity types listed in entitiesToReset are reset.
        /// </summary>
        void ResetMappingIdentifierForEntitiesWithinTheGivenPolicy(Policy policyEntity, List<EntityType> entitiesToReset);
    }
}

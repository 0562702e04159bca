/*
 * Tracks how insureds, coverages and annuities in a source policy correspond to their copies, by a
 * shared Guid MappingIdentifier, and rewrites link data onto the new ids. With setOriginalId true,
 * PopulateEntityMapping gives insureds and coverages that lack one a Guid and records each
 * entity's id as OriginalId under its Guid. With false, it records the copy's ids as NewId under
 * the same Guids. The Remap methods then translate InsuredCoverage, InsuredRelation and
 * InsuredAnnuity rows, and the parent/child coverage map taken by
 * GenerateParentCoverageToChildrenCoveragesMapping, through those entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Persistence.Helpers
{
    [Bind]
    public class PersistenceMappingHelper : IPersistenceMappingHelper
    {
        /// <summary>
        /// One dictionary keyed by Guid holds entries of every entity type. The Remap methods look
        /// ids up in it, so it must be the dictionary both Populate passes filled.
        /// </summary>
        public void PopulateEntityMapping(Policy policyEntity, Dictionary<Guid, EntityMapping> entityMappings, bool setOriginalId)
        {
            // Insureds and coverages created since the migrations filled the identifiers in
            // (PopulateMappingIdentifierColumn*.sql) have none: the source's get one here, which
            // their copies carry, so that each copy is matched to its original.
            if (setOriginalId)
            {
                foreach (var insured in policyEntity.Insureds.Where(i => !i.MappingIdentifier.HasValue))
                    insured.MappingIdentifier = Guid.NewGuid();
                foreach (var coverage in policyEntity.Coverages.Where(c => !c.MappingIdentifier.HasValue))
                    coverage.MappingIdentifier = Guid.NewGuid();
            }

            // These run after the Guids are assigned, so with setOriginalId true every insured and
            // coverage of the policy reaches an entry.
            PopulateInsuredEntityMapping(policyEntity.Insureds, entityMappings, setOriginalId);
            PopulateCoverageEntityMapping(policyEntity.Coverages, entityMappings, setOriginalId);
            // Annuities receive no Guid here, so only annuities that already carry a
            // MappingIdentifier enter the mappings.
            PopulateAnnuityEntityMapping(policyEntity.Annuities, entityMappings, setOriginalId);
        }

        public Dictionary<int, List<int>> GenerateParentCoverageToChildrenCoveragesMapping(Policy policyEntity)
        {
            // Only top-level coverages with at least one child are keyed. For example, coverage 10
            // with children 11 and 12, plus coverage 20 without children, give {10: [11, 12]}. The
            // ids are the policy's current ones, which
            // RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds looks up as original ids.
            var coveragesHavingChildren = policyEntity.Coverages.Where(c => !c.ParentCoverageId.HasValue &&  c.ChildCoverages.Any()).ToList();
            var parentCoverageToChildrenCoveragesMap = new Dictionary<int, List<int>>();
            foreach (var coverage in coveragesHavingChildren)
            {
                var childCoveragesIds = coverage.ChildCoverages.Select(childCoverageEntity => childCoverageEntity.CoverageId).ToList();
                parentCoverageToChildrenCoveragesMap.Add(coverage.CoverageId, childCoveragesIds);
            }

            return parentCoverageToChildrenCoveragesMap;
        }

         
        /// <summary>
        /// Each link row is rebuilt with both ids looked up in the mappings and its InsuredType
        /// kept. For example, InsuredId 5 and CoverageId 12, with mappings Insured 5→41 and
        /// Coverage 12→88, give a row with InsuredId 41 and CoverageId 88. The input rows are left
        /// as they are, and a new list is returned.
        /// </summary>
        public List<InsuredCoverage> RemapIdsWithNewlyCreatedInsuredAndCoverageIds(IEnumerable<InsuredCoverage> originalInsuredCoverageList, 
            Dictionary<Guid, EntityMapping> entityMappings)
        {
            var remappedInsuredCoverageList = new List<InsuredCoverage>();
            foreach (var insuredCoverage in originalInsuredCoverageList)
            {
                var newInsuredId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Insured, insuredCoverage.InsuredId);
                var newCoverageId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Coverage, insuredCoverage.CoverageId);
                // The lookup already throws when no mapping or several match; this check rejects a
                // match whose NewId is 0.
                if (newInsuredId == 0 || newCoverageId == 0)
                    throw new Exception("There was an error while trying to map to new insuredCoverage, new insuredId or new coverageId were not found.");

                remappedInsuredCoverageList.Add(new InsuredCoverage
                {
                    InsuredId = newInsuredId,
                    CoverageId = newCoverageId,
                    InsuredType = insuredCoverage.InsuredType
                });
              
            }

            return remappedInsuredCoverageList;
        }

        /// <summary>
        /// Same remapping for relations: both ends are insureds, so both ids are looked up under
        /// EntityType.Insured, and the relation type is carried over.
        /// </summary>
        public List<InsuredRelation> RemapIdsWithNewlyCreatedInsuredRelationIds(IEnumerable<InsuredRelation> originalInsuredRelationList, Dictionary<Guid, EntityMapping> entityMappings)
        {
            var remappedInsuredRelationList = new List<InsuredRelation>();

            foreach (var insuredRelation in originalInsuredRelationList)
            {
                var newParentInsuredId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Insured, insuredRelation.ParentInsuredId);
                var newChildInsuredId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Insured, insuredRelation.ChildInsuredId);
                if (newParentInsuredId == 0 || newChildInsuredId == 0)
                    throw new Exception("There was an error while trying to map to new insuredRelation, new parentInsuredNewId or new childInsuredNewId were not found.");

                remappedInsuredRelationList.Add(new InsuredRelation
                {
                    ParentInsuredId = newParentInsuredId,
                    ChildInsuredId = newChildInsuredId,
                    InsuredRelationType = insuredRelation.InsuredRelationType
                });
            }

            return remappedInsuredRelationList;
        }


        /// <summary>
        /// Same remapping for annuity links; only the two ids are set on each new InsuredAnnuity.
        /// </summary>
        public List<InsuredAnnuity> RemapIdsWithNewlyCreatedInsuredAndAnnuityIds(IEnumerable<InsuredAnnuity> originalInsuredAnnuityList, 
          Dictionary<Guid, EntityMapping> entityMappings)
        {
            var remappedInsuredAnnuityList = new List<InsuredAnnuity>();

            foreach (var insuredAnnuity in originalInsuredAnnuityList)
            {
                var newInsuredId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Insured, insuredAnnuity.InsuredId);
                var newAnnuityId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Annuity, insuredAnnuity.AnnuityId);
                if (newInsuredId == 0 || newAnnuityId == 0)
                    throw new Exception("There was an error while trying to map to new insuredAnnuity, new insuredId or new annuityId were not found.");

                remappedInsuredAnnuityList.Add(new InsuredAnnuity {InsuredId = newInsuredId, AnnuityId = newAnnuityId});
            }

            return remappedInsuredAnnuityList;
        }

        /// <summary>
        /// Turns the original parent→children map into new ids, then sets ParentCoverageId on the
        /// given policy's coverages whose CoverageId is among the new child ids. For example, {10:
        /// [11, 12]} with coverage mappings 10→50, 11→51 and 12→52 becomes {50: [51, 52]}, and
        /// coverages 51 and 52 get ParentCoverageId 50.
        /// </summary>
        public void RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(Policy policyEntity,
            Dictionary<int, List<int>> originalCoverageChildrenList, Dictionary<Guid, EntityMapping> entityMappings)
        {
            var remappedCoverageDictionary =
                RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(originalCoverageChildrenList, entityMappings);
            foreach (var parentCoverageId in remappedCoverageDictionary.Keys)
            {
                var newChildCoverageIds = remappedCoverageDictionary[parentCoverageId];
                // Coverages whose id is in no remapped child list keep their ParentCoverageId
                // unchanged.
                foreach (var coverage in policyEntity.Coverages.Where(c => newChildCoverageIds.Any(x => x == c.CoverageId)))
                    coverage.ParentCoverageId = parentCoverageId;
            }
        }

        /// <summary>
        /// Only Insured and Coverage are handled; any other entity type in the list, Annuity
        /// included, is ignored. For a handled type, MappingIdentifier is set to null on every
        /// insured or coverage of the policy.
        /// </summary>
        public void ResetMappingIdentifierForEntitiesWithinTheGivenPolicy(Policy  policyEntity, List<EntityType> entitiesToReset)
        {
            foreach (var entityType in entitiesToReset)
            {
                switch (entityType)
                {
                    case EntityType.Insured:
                        foreach (var insured in policyEntity.Insureds)
                            insured.MappingIdentifier = null;
                        break;
                    case EntityType.Coverage:
                        foreach (var coverage in policyEntity.Coverages)
                            coverage.MappingIdentifier = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Searches the values linearly by entity type and original id. Single throws
        /// InvalidOperationException when no entry or more than one entry matches, so an id absent
        /// from the mappings stops the remap.
        /// </summary>
        private int GetNewIdByEntityTypeAndOriginalId(Dictionary<Guid, EntityMapping> entityMappings, EntityType entityType, int originalId)
        {
            return entityMappings.Values.Single(m => m.EntityType == entityType && m.OriginalId == originalId).NewId;
        }

        private Dictionary<int, List<int>> RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(Dictionary<int, List<int>> originalCoverageChildrenList,
            Dictionary<Guid, EntityMapping> entityMappings)
        {
            var remappedCoverageDictionary = new Dictionary<int, List<int>>();
            foreach (var parentCoverageId in originalCoverageChildrenList.Keys)
            {
                var parentCoverageNewId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Coverage, parentCoverageId);
                var newChildCoveragesIdList = originalCoverageChildrenList[parentCoverageId].Select(originalCoverageId => 
                           GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Coverage, originalCoverageId)).ToList();
                // Dictionary.Add throws ArgumentException if two original parents resolve to the
                // same new id.
                remappedCoverageDictionary.Add(parentCoverageNewId, newChildCoveragesIdList);
            }

            return remappedCoverageDictionary;
        }

        /// <summary>
        /// With setOriginalId true, an existing entry gets its OriginalId overwritten; with false,
        /// the entry's NewId is set to this insured's id. A Guid not yet in the dictionary always
        /// gets a new Insured entry holding the id as OriginalId, whichever flag is passed.
        /// Insureds without a MappingIdentifier are skipped.
        /// </summary>
        private void PopulateInsuredEntityMapping(IEnumerable<Insured> insuredsList, Dictionary<Guid, EntityMapping> entityMappings, bool setOriginalId)
        {
            var insuredsListWithValidMappingIdentifier = insuredsList.Where(insuredEntity => insuredEntity.MappingIdentifier.HasValue);
            foreach (var insured in insuredsListWithValidMappingIdentifier)
            {
                var insuredMappingKey = insured.MappingIdentifier.Value;

                if (entityMappings.ContainsKey(insuredMappingKey))
                {
                    if (setOriginalId)
                        entityMappings[insured.MappingIdentifier.Value].OriginalId = insured.InsuredId;
                    else
                        entityMappings[insured.MappingIdentifier.Value].NewId = insured.InsuredId;
                }
                else
                {
                    var entityMappingToBeInserted = new EntityMapping
                    {
                        EntityType = EntityType.Insured,
                        OriginalId = insured.InsuredId
                    };

                    entityMappings.Add(insuredMappingKey, entityMappingToBeInserted);
                }


            }
        }

        /// <summary>
        /// Same as the insured pass, keyed on CoverageId and creating Coverage entries.
        /// </summary>
        private void PopulateCoverageEntityMapping(IEnumerable<Coverage> coveragesList, Dictionary<Guid, EntityMapping> entityMappings, bool setOriginalId)
        {
            var coveragesListWithValidMappingIdentifier = coveragesList.Where(coverageEntity => coverageEntity.MappingIdentifier.HasValue);
            foreach (var coverage in coveragesListWithValidMappingIdentifier)
            {
                var coverageMappingKey = coverage.MappingIdentifier.Value;

                if (entityMappings.ContainsKey(coverageMappingKey))
                {
                    if (setOriginalId)
                        entityMappings[coverage.MappingIdentifier.Value].OriginalId = coverage.CoverageId;
                    else
                        entityMappings[coverage.MappingIdentifier.Value].NewId = coverage.CoverageId;
                }
                else
                {
                    var entityMappingToBeInserted = new EntityMapping
                    {
                        EntityType = EntityType.Coverage,
                        OriginalId = coverage.CoverageId
                    };

                    entityMappings.Add(coverageMappingKey, entityMappingToBeInserted);
                }
            }
        }

        /// <summary>
        /// Same as the insured pass, keyed on AnnuityId and creating Annuity entries.
        /// </summary>
        private void PopulateAnnuityEntityMapping(IEnumerable<Annuity> annuitiesList, Dictionary<Guid, EntityMapping> entityMappings, bool setOriginalId)
        {
            var annuitiesListWithValidMappingIdentifier = annuitiesList.Where(annuityEntity => annuityEntity.MappingIdentifier.HasValue);

            foreach (var annuity in annuitiesListWithValidMappingIdentifier)
            {
                var annuityMappingKey = annuity.MappingIdentifier.Value;
                if (entityMappings.ContainsKey(annuityMappingKey))
                {
                    if (setOriginalId)
                        entityMappings[annuity.MappingIdentifier.Value].OriginalId = annuity.AnnuityId;
                    else
                        entityMappings[annuity.MappingIdentifier.Value].NewId = annuity.AnnuityId;
                }
                else
                {
                    EntityMapping entityMappingToBeInserted = new EntityMapping
                    {
                        EntityType = EntityType.Annuity,
                        OriginalId = annuity.AnnuityId
                    };

                    entityMappings.Add(annuityMappingKey, entityMappingToBeInserted);
                }
            }
        }

    }
}

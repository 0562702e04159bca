/*
 * Tracks how the ids of a policy's insureds, coverages and annuities change when the policy is
 * written again, then rewrites link rows and parent links to the new ids. Each entity carrying a
 * MappingIdentifier gets one EntityMapping in a Guid-keyed dictionary. A first population creates
 * the entries with the original ids, and a later one with setOriginalId false fills NewId from the
 * same Guids. The remap methods translate original ids to new ones through that dictionary, and
 * the parent-to-children coverage map must be captured before the ids change so it can be
 * translated afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;

namespace VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Helpers
{
    public class PersistenceMappingHelper : IPersistenceMappingHelper
    {
        /// <summary>
        /// Insureds, coverages and annuities all write into one dictionary, so their Guids share a
        /// single key space.
        /// </summary>
        public void PopulateEntityMapping(Policy policyEntity, Dictionary<Guid, EntityMapping> entityMappings, bool setOriginalId)
        {
            PopulateInsuredEntityMapping(policyEntity.Insureds, entityMappings, setOriginalId);
            PopulateCoverageEntityMapping(policyEntity.Coverages, entityMappings, setOriginalId);
            PopulateAnnuityEntityMapping(policyEntity.Annuities, entityMappings, setOriginalId);
        }

        public Dictionary<int, List<int>> GenerateParentCoverageToChildrenCoveragesMapping(Policy policyEntity)
        {
            Dictionary<int, List<int>> parentCoveragesToChildrenCoveragesMapping = new Dictionary<int, List<int>>();
            List<int> childCoverageIds;

            // Only top-level coverages with at least one child become keys; for example, coverage
            // 10 with children 11 and 12 yields {10: [11, 12]}, and the children of a child are
            // not recorded.
            IEnumerable<Coverage> coveragesWithChildCoverageList = policyEntity.Coverages.Where(c => !c.ParentCoverageId.HasValue && c.ChildCoverages.Any()).ToList();
            foreach (Coverage coverageWithChildCoverageEntity in coveragesWithChildCoverageList)
            {
                childCoverageIds = coverageWithChildCoverageEntity.ChildCoverages.Select(childCoverageEntity => childCoverageEntity.CoverageId).ToList();
                parentCoveragesToChildrenCoveragesMapping.Add(coverageWithChildCoverageEntity.CoverageId, childCoverageIds);
            }

            return parentCoveragesToChildrenCoveragesMapping;
        }

        /// <summary>
        /// Builds new rows from the originals, with InsuredId and CoverageId replaced through the
        /// mapping; the originals are left untouched.
        /// </summary>
        public List<InsuredCoverage> RemapIdsWithNewlyCreatedInsuredAndCoverageIds(IEnumerable<InsuredCoverage> originalInsuredCoverageList, Dictionary<Guid, EntityMapping> entityMappings)
        {
            List<InsuredCoverage> insuredCoverageList = new List<InsuredCoverage>();

            foreach (InsuredCoverage originalInsuredCoverage in originalInsuredCoverageList)
            {
                // Each lookup throws if no mapping or more than one mapping matches the type and
                // original id, so the zero check below only catches mappings that were found but
                // still hold NewId 0.
                int newInsuredId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Insured, originalInsuredCoverage.InsuredId);
                int newCoverageId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Coverage, originalInsuredCoverage.CoverageId);

                if (newInsuredId == 0 || newCoverageId == 0)
                {
                    throw new Exception("There was an error while trying to map to new insuredCoverage, new insuredId or new coverageId were not found.");
                }

                // The IPA subtype is rebuilt as the same subtype so its IPA_ fields carry over;
                // every other row becomes a plain InsuredCoverage holding only the two new ids and
                // InsuredType.
                if (originalInsuredCoverage is FendeVan.Clients.Quanedor.Core.Models.IPAInsuredCoverageEx)
                {
                    var item = originalInsuredCoverage as FendeVan.Clients.Quanedor.Core.Models.IPAInsuredCoverageEx;

                    insuredCoverageList.Add(new FendeVan.Clients.Quanedor.Core.Models.IPAInsuredCoverageEx()
                    {
                        InsuredId = newInsuredId,
                        CoverageId = newCoverageId,
                        InsuredType = originalInsuredCoverage.InsuredType,

                        IPA_UWClass = item.IPA_UWClass,
                        IPA_TobaccoUse = item.IPA_TobaccoUse,
                        IPA_InsuredHasRating = item.IPA_InsuredHasRating,
                        IPA_PermTableRating = item.IPA_PermTableRating,
                        IPA_TempFlatExtra = item.IPA_TempFlatExtra,
                        IPA_TempFlatExtraDuration = item.IPA_TempFlatExtraDuration
                    });
                }
                else
                {
                    insuredCoverageList.Add(new InsuredCoverage()
                    {
                        InsuredId = newInsuredId,
                        CoverageId = newCoverageId,
                        InsuredType = originalInsuredCoverage.InsuredType
                    });
                }
            }

            return insuredCoverageList;
        }

        /// <summary>
        /// Same remapping as for insured coverages, but every row becomes a plain InsuredAnnuity
        /// holding just the two new ids.
        /// </summary>
        public List<InsuredAnnuity> RemapIdsWithNewlyCreatedInsuredAndAnnuityIds(IEnumerable<InsuredAnnuity> originalInsuredAnnuityList, Dictionary<Guid, EntityMapping> entityMappings)
        {
            List<InsuredAnnuity> insuredAnnuityList = new List<InsuredAnnuity>();

            foreach (InsuredAnnuity originalInsuredAnnuity in originalInsuredAnnuityList)
            {
                int newInsuredId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Insured, originalInsuredAnnuity.InsuredId);
                int newAnnuityId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Annuity, originalInsuredAnnuity.AnnuityId);

                if (newInsuredId == 0 || newAnnuityId == 0)
                {
                    throw new Exception("There was an error while trying to map to new insuredAnnuity, new insuredId or new annuityId were not found.");
                }

                insuredAnnuityList.Add(new InsuredAnnuity()
                {
                    InsuredId = newInsuredId,
                    AnnuityId = newAnnuityId
                });
            }

            return insuredAnnuityList;
        }

        /// <summary>
        /// The policy's coverages must already carry their new ids. For example, {10: [11, 12]}
        /// with mappings 10 to 20, 11 to 21 and 12 to 22 becomes {20: [21, 22]}, and coverages 21
        /// and 22 get ParentCoverageId 20; coverages not named as children keep their current
        /// parent.
        /// </summary>
        public void RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(Policy policyEntity, Dictionary<int, List<int>> originalCoverageChildrenList, Dictionary<Guid, EntityMapping> entityMappings)
        {
            Dictionary<int, List<int>> newCoverageChildrenList = RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(originalCoverageChildrenList, entityMappings);

            foreach (int parentCoverageId in newCoverageChildrenList.Keys)
            {
                List<int> newChildCoverageIds = newCoverageChildrenList[parentCoverageId];

                foreach (Coverage childCoverageEntity in policyEntity.Coverages.Where(c => newChildCoverageIds.Any(x => x == c.CoverageId)))
                {
                    childCoverageEntity.ParentCoverageId = parentCoverageId;
                }
            }
        }

        /// <summary>
        /// Only Insured and Coverage are cleared; Annuity and any other type in the list are
        /// skipped, so annuities keep their MappingIdentifier.
        /// </summary>
        public void ResetMappingIdentifierForEntitiesWithinTheGivenPolicy(Policy policyEntity, List<EntityType> entitiesToReset)
        {
            foreach (EntityType entityType in entitiesToReset)
            {
                switch (entityType)
                {
                    case EntityType.Insured:
                        foreach (Insured insuredEntity in policyEntity.Insureds)
                        {
                            insuredEntity.MappingIdentifier = null;
                        }
                        break;

                    case EntityType.Coverage:
                        foreach (Coverage coverageEntity in policyEntity.Coverages)
                        {
                            coverageEntity.MappingIdentifier = null;
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        private int GetNewIdByEntityTypeAndOriginalId(Dictionary<Guid, EntityMapping> entityMappings, EntityType entityType, int originalId)
        {
            // Single scans every value and throws InvalidOperationException when no entry or
            // several entries match, so a missing or duplicated original id stops the remap.
            EntityMapping mappingValues = entityMappings.Values.Single(m => m.EntityType == entityType && m.OriginalId == originalId);
            return mappingValues.NewId;
        }

        private Dictionary<int, List<int>> RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(Dictionary<int, List<int>> originalCoverageChildrenList, Dictionary<Guid, EntityMapping> entityMappings)
        {
            Dictionary<int, List<int>> newCoveragChildrenList = new Dictionary<int, List<int>>();

            int newParentCoverageId;
            List<int> newChildrenCoverageIds;

            foreach (int originalParentCoverageId in originalCoverageChildrenList.Keys)
            {
                // Parent keys and child lists are both translated; Add throws if two original
                // parents map to the same new id.
                newParentCoverageId = GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Coverage, originalParentCoverageId);
                newChildrenCoverageIds = originalCoverageChildrenList[originalParentCoverageId].Select(originalCoverageId => GetNewIdByEntityTypeAndOriginalId(entityMappings, EntityType.Coverage, originalCoverageId)).ToList();

                newCoveragChildrenList.Add(newParentCoverageId, newChildrenCoverageIds);
            }

            return newCoveragChildrenList;
        }

        private void PopulateInsuredEntityMapping(IEnumerable<Insured> insuredsList, Dictionary<Guid, EntityMapping> entityMappings, bool setOriginalId)
        {
            // Entities without a MappingIdentifier are skipped. A known Guid updates OriginalId or
            // NewId as setOriginalId says, while an unknown Guid always gets a new entry with
            // OriginalId set, whatever the flag. For example, a first pass on insured 5 with Guid
            // g stores {g: Insured, OriginalId 5}; after the save gives it id 8, a pass with
            // setOriginalId false sets NewId to 8.
            foreach (Insured insuredEntity in insuredsList.Where(insuredEntity => insuredEntity.MappingIdentifier.HasValue))
            {
                Guid mappingIdentifier = insuredEntity.MappingIdentifier.Value;

                if (entityMappings.ContainsKey(mappingIdentifier))
                {
                    if (setOriginalId)
                        entityMappings[mappingIdentifier].OriginalId = insuredEntity.InsuredId;
                    else
                        entityMappings[mappingIdentifier].NewId = insuredEntity.InsuredId;
                }
                else
                {
                    EntityMapping entityMappingEntity = new EntityMapping()
                    {
                        EntityType = EntityType.Insured,
                        OriginalId = insuredEntity.InsuredId
                    };

                    entityMappings.Add(mappingIdentifier, entityMappingEntity);
                }
            }
        }

        private void PopulateCoverageEntityMapping(IEnumerable<Coverage> coveragesList, Dictionary<Guid, EntityMapping> entityMappings, bool setOriginalId)
        {
            // Same rules as for insureds, keyed on CoverageId and tagged EntityType.Coverage.
            foreach (Coverage coverageEntity in coveragesList.Where(coverageEntity => coverageEntity.MappingIdentifier.HasValue))
            {
                Guid mappingIdentifier = coverageEntity.MappingIdentifier.Value;

                if (entityMappings.ContainsKey(mappingIdentifier))
                {
                    if (setOriginalId)
                        entityMappings[mappingIdentifier].OriginalId = coverageEntity.CoverageId;
                    else
                        entityMappings[mappingIdentifier].NewId = coverageEntity.CoverageId;
                }
                else
                {
                    EntityMapping entityMappingEntity = new EntityMapping()
                    {
                        EntityType = EntityType.Coverage,
                        OriginalId = coverageEntity.CoverageId
                    };

                    entityMappings.Add(mappingIdentifier, entityMappingEntity);
                }
            }
        }

        private void PopulateAnnuityEntityMapping(IEnumerable<Annuity> annuitiesList, Dictionary<Guid, EntityMapping> entityMappings, bool setOriginalId)
        {
            // Same rules again for annuities, using AnnuityId and EntityType.Annuity.
            foreach (Annuity annuityEntity in annuitiesList.Where(annuityEntity => annuityEntity.MappingIdentifier.HasValue))
            {
                Guid mappingIdentifier = annuityEntity.MappingIdentifier.Value;

                if (entityMappings.ContainsKey(mappingIdentifier))
                {
                    if (setOriginalId)
                        entityMappings[mappingIdentifier].OriginalId = annuityEntity.AnnuityId;
                    else
                        entityMappings[mappingIdentifier].NewId = annuityEntity.AnnuityId;
                }
                else
                {
                    EntityMapping entityMappingEntity = new EntityMapping()
                    {
                        EntityType = EntityType.Annuity,
                        OriginalId = annuityEntity.AnnuityId
                    };

                    entityMappings.Add(mappingIdentifier, entityMappingEntity);
                }
            }
        }
    }
}

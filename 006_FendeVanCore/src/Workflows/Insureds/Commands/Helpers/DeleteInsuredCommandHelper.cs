/*
 * Deletes an insured together with its relations, coverages, contacts and participant row, and
 * collects what the caller needs to refresh the client view. DeleteInsured gets one database
 * context and runs two passes on it: first it deletes every insured linked as a child of the given
 * insured, then the insured itself. Both passes go through DeleteInsuredAsync and share the same
 * OptionalBenefitHubInformation and CoverageToRemoveHubInformation instances, which that method
 * mutates in place. Coverage removal uses the persistence engine inside its own transaction, while
 * relations, participants and coverage switches use Z.EntityFramework.Plus batch statements that
 * run straight against the database.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Contacts.Commands.Helpers;
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Commands.Helpers;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Engines.Persistence.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;
using log4net;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    [Bind]
    public class DeleteInsuredCommandHelper : IDeleteInsuredCommandHelper
    {
        private readonly IPersistenceEngine _persistenceEngine;
        private readonly IPersistenceEngineDbContextFactory _persistenceEngineDbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IPersistenceEngineEntityLoader _persistenceEngineEntityLoader;
        private readonly IPersistenceEngineEntityMapsBuilder _persistenceEngineEntityMapsBuilder;
        private readonly IPersistenceEngineEntityDeleter _persistenceEngineEntityDeleter;
        private readonly IPersistenceEngineEntitySkeletonLoader _persistenceEngineEntitySkeletonLoader;
        private readonly IDeleteContactHelper _deleteContactHelper;
        /// <summary>
        /// Used only by DeleteEntity, to record a failed delete before the transaction is rolled
        /// back.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public DeleteInsuredCommandHelper(IPersistenceEngineDbContextFactory persistenceEngineDbContextFactory,
            IPersistenceEngine persistenceEngine, IFendeVanKernel fendeVanKernel,
            IPersistenceEngineEntityLoader persistenceEngineEntityLoader,
            IPersistenceEngineEntityMapsBuilder persistenceEngineEntityMapsBuilder,
            IPersistenceEngineEntityDeleter persistenceEngineEntityDeleter,
            IPersistenceEngineEntitySkeletonLoader persistenceEngineEntitySkeletonLoader,
            IDeleteContactHelper deleteContactHelper)
        {
            _persistenceEngineDbContextFactory = persistenceEngineDbContextFactory;
            _persistenceEngine = persistenceEngine;
            _fendeVanKernel = fendeVanKernel;
            _persistenceEngineEntityLoader = persistenceEngineEntityLoader;
            _persistenceEngineEntityMapsBuilder = persistenceEngineEntityMapsBuilder;
            _persistenceEngineEntityDeleter = persistenceEngineEntityDeleter;
            _persistenceEngineEntitySkeletonLoader = persistenceEngineEntitySkeletonLoader;
            _deleteContactHelper = deleteContactHelper;
        }

        /// <summary>
        /// Returns the response from the second pass, so PolicyId is the given insured's and the
        /// hub objects hold the results gathered across both passes; if the insured row does not
        /// exist, only its children are removed.
        /// </summary>
        public async Task<DeleteInsuredInformationResponse> DeleteInsured(int insuredId)
        {
            var optionalBenefitHubInformation = new OptionalBenefitHubInformation();

            // CoverageIds must start as an empty list because DeleteInsuredAsync reads it and
            // appends to it without a null check.
            var coverageToRemoveHubInformation = new CoverageToRemoveHubInformation()
            {
                CoverageIds = new List<int>()
            };

            // The same context is passed to every step so that batch deletes, tracked entities and
            // transactions all use one connection.
            var persistenceDbContext = _persistenceEngineDbContextFactory.Get<IFendeVanDbContext>();

            // Children go first, while their InsuredRelations rows still point at this insured and
            // can be found by ParentInsuredId.
            var results = await DeleteAdditionalInsuredsAsync(persistenceDbContext, insuredId,
                optionalBenefitHubInformation, coverageToRemoveHubInformation);

            results = await DeleteInsuredAsync(persistenceDbContext, insuredId,
                results.OptionalBenefitHubInformation, results.CoverageToRemoveHubInformation);

            return results;
        }

        /// <summary>
        /// Removes only the direct children of the parent, one level deep; the response it returns
        /// wraps the hub objects it was given and has no PolicyId set.
        /// </summary>
        private async Task<DeleteInsuredInformationResponse> DeleteAdditionalInsuredsAsync(
            IFendeVanDbContext persistenceDbContext, int parentInsuredId,
            OptionalBenefitHubInformation optionalBenefitHubInformation,
            CoverageToRemoveHubInformation coverageToRemoveHubInformation)
        {
            var deleteInsuredInformation = new DeleteInsuredInformationResponse()
            {
                OptionalBenefitHubInformation = optionalBenefitHubInformation,
                CoverageToRemoveHubInformation = coverageToRemoveHubInformation
            };

            // Loaded into a list before the loop, because each DeleteInsuredAsync call
            // batch-deletes these same relation rows.
            List<InsuredRelation> additionalInsuredRelations =
                await
                    persistenceDbContext.InsuredRelations.Where(x => x.ParentInsuredId == parentInsuredId)
                        .ToListAsync();

            foreach (var insuredRelation in additionalInsuredRelations)
            {
                var deleteResult = await DeleteInsuredAsync(persistenceDbContext, insuredRelation.ChildInsuredId,
                    optionalBenefitHubInformation, coverageToRemoveHubInformation);

                // The reassignments keep the same objects, because DeleteInsuredAsync returns the
                // instances it was passed.
                optionalBenefitHubInformation = deleteResult.OptionalBenefitHubInformation;
                coverageToRemoveHubInformation = deleteResult.CoverageToRemoveHubInformation;
            }

            return deleteInsuredInformation;
        }

        private async Task<DeleteInsuredInformationResponse> DeleteInsuredAsync(
            IFendeVanDbContext persistenceDbContext, int insuredId,
            OptionalBenefitHubInformation optionalBenefitHubInformation,
            CoverageToRemoveHubInformation coverageToRemoveHubInformation)
        {
            var deleteInsuredInformation = new DeleteInsuredInformationResponse()
            {
                OptionalBenefitHubInformation = optionalBenefitHubInformation,
                CoverageToRemoveHubInformation = coverageToRemoveHubInformation
            };

            // A missing insured is not an error: the response returns unchanged and nothing is
            // deleted.
            var insuredEntity = await persistenceDbContext.Insureds.FirstOrDefaultAsync(i => i.InsuredId == insuredId);

            if (insuredEntity == null)
            {
                return deleteInsuredInformation;
            }

            deleteInsuredInformation.PolicyId = insuredEntity.PolicyId;

            // Delete insured relationships
            if (insuredEntity.InsuredChildRelations.Any() || insuredEntity.InsuredParentRelations.Any())
            {
                // Both directions are collected, so the insured is unlinked whether it is the
                // child or the parent in a relation.
                var insuredRelationEntities = insuredEntity.InsuredChildRelations.ToList();
                insuredRelationEntities.AddRange(insuredEntity.InsuredParentRelations.ToList());
                foreach (InsuredRelation insuredRelationEntity in insuredRelationEntities)
                {
                    // Each row is matched on its ChildInsuredId and ParentInsuredId pair and
                    // removed with a batch delete, which does not load the row into the context.
                    await
                        persistenceDbContext.InsuredRelations.Where(
                            ir => ir.ChildInsuredId == insuredRelationEntity.ChildInsuredId && ir.ParentInsuredId == insuredRelationEntity.ParentInsuredId)
                            .DeleteAsync();
                }
                // Batch deletes do not update tracked entities, so the in-memory collections are
                // cleared by hand to match the database.
                insuredEntity.InsuredChildRelations.Clear();
                insuredEntity.InsuredParentRelations.Clear();
            }

            // Get a list of all joint coverages to switch to single
            var jointCoverageEntityIds = await GetListOfJointCoverages(persistenceDbContext, insuredEntity.InsuredId);

            // This holds cov options and single-life coverages only; joint coverages are kept and
            // handled further down.
            var coverageEntities = await GetListOfCoveragesToDelete(persistenceDbContext, insuredEntity.InsuredId);

            foreach (var coverageEntity in coverageEntities)
            {
                // From the query, the only other type that reaches this point is CovOption. Its
                // transactions, insured links and the coverage row are gathered here rather than
                // by the entity loader.
                if (coverageEntity.CoverageType != CoverageType.Coverage)
                {
                    // Get a list of all cov options entities that need to be deleted
                    var entitiesToDelete =
                        await GetListOfEntitiesToDeleteForCovOptions(persistenceDbContext, coverageEntity);

                    await DeleteEntity<Coverage>(persistenceDbContext, coverageEntity, entitiesToDelete);
                    continue;
                }
                // For an ordinary coverage, DeleteEntity lets the entity loader find the dependent
                // rows from the Coverage maps.
                await DeleteEntity<Coverage>(persistenceDbContext, coverageEntity);

                // for returning ids
                var oldCoverageIds = coverageToRemoveHubInformation.CoverageIds.ToList();

                // Guards against duplicates in the shared list: if CoverageIds already holds 5 and
                // coverage 5 is deleted again, it is not added a second time.
                if (oldCoverageIds.All(coverageId => coverageId != coverageEntity.CoverageId))
                {
                    coverageToRemoveHubInformation.CoverageIds.Add(coverageEntity.CoverageId);
                }
            }

            // Delete insured entity
            await _persistenceEngine.DeleteEntity<Insured>(persistenceDbContext, insuredEntity);

            // The check is on this insured's own id. If the row is still found after the delete,
            // the method stops here and skips the joint switch, contact cleanup and participant
            // delete.
            var anyInsuredsOnPolicy =
                await
                    persistenceDbContext.Insureds.AnyAsync(
                        x => x.InsuredId == insuredEntity.InsuredId);

            if (anyInsuredsOnPolicy)
            {
                // return results. The insured is still present
                return deleteInsuredInformation;
            }

            // Switch joint coverages to single
            foreach (int coverageEntityId in jointCoverageEntityIds)
            {
                // The insured is gone by now, so each joint coverage still linked to someone is
                // turned into a single-life coverage for that remaining insured.
                await SwitchCoverageToSingleAsync(persistenceDbContext, coverageEntityId);
            }

            // Resolved from the kernel at call time, not injected through the constructor.
            var removeParentCoverageHelper = _fendeVanKernel.Get<IRemoveParentCoverageIfNoCovOptionApplicableHelper>();

            // The && short-circuits, so the parent-coverage helper only runs when at least one
            // joint coverage was switched.
            bool refreshOptionalBenefitsSection = jointCoverageEntityIds.Any() &&
                                                  await removeParentCoverageHelper.RemoveParentCoverageIfNoCovOptionApplicable(
                                                      insuredEntity.PolicyId, null);

            if (refreshOptionalBenefitsSection)
            {
                optionalBenefitHubInformation.RefreshOptionalBenefitsSection = true;
            }
            
            // Contacts are removed before the participant row, which the next line batch-deletes
            // by ParticipantId.
            await _deleteContactHelper.DeleteAllContactsForParticipantAsync(insuredEntity.ParticipantId, persistenceDbContext);

            await persistenceDbContext.Participants.Where(x => x.ParticipantId == insuredEntity.ParticipantId).DeleteAsync();

            return deleteInsuredInformation;
        }

        /// <summary>
        /// Turns a joint coverage into a single-life one and makes whichever insured is still
        /// linked to it the primary.
        /// </summary>
        private async Task SwitchCoverageToSingleAsync(IFendeVanDbContext dbContext, int coverageId)
        {
            // Takes the first remaining InsuredCoverage row. If none is left, FirstOrDefaultAsync
            // yields 0 and the last update matches no row.
            int otherInsuredId =
                await dbContext.InsuredCoverages.Where(x => x.CoverageId == coverageId).Select(x => x.InsuredId).FirstOrDefaultAsync();

            // Both updates are batch statements. They change the database directly and do not
            // touch entities already tracked by the context.
            await dbContext.Coverages.Where(x => x.CoverageId == coverageId).UpdateAsync(
                x => new Coverage() { CoverageLivesType = CoverageLivesType.Single });

            await dbContext.InsuredCoverages.Where(x => x.CoverageId == coverageId && x.InsuredId == otherInsuredId).UpdateAsync(
                    x => new InsuredCoverage() { InsuredType = InsuredType.Primary});
        }

        /// <summary>
        /// Returns the ids of ordinary coverages for this insured whose lives type is anything
        /// other than Single, meaning coverages shared with another insured.
        /// </summary>
        private async Task<List<int>> GetListOfJointCoverages(IFendeVanDbContext persistenceDbContext, int insuredId)
        {
            return await persistenceDbContext.InsuredCoverages.Where(
                    x =>
                        x.InsuredId == insuredId &&
                        x.Coverage.CoverageType ==
                        Models.Constants.CoverageType.Coverage &&
                        x.Coverage.CoverageLivesType !=
                        CoverageLivesType.Single)
                .Select(
                    x => x.CoverageId)
                .ToListAsync();
        }

        /// <summary>
        /// Complements GetListOfJointCoverages: cov options of any lives type, plus single-life
        /// ordinary coverages.
        /// </summary>
        private async Task<List<Coverage>> GetListOfCoveragesToDelete(IFendeVanDbContext persistenceDbContext, int insuredId)
        {
            return await persistenceDbContext.InsuredCoverages.Where(
                x => x.InsuredId == insuredId && (x.Coverage.CoverageType == Models.Constants.CoverageType.CovOption
                || (x.Coverage.CoverageType == Models.Constants.CoverageType.Coverage &&
                    x.Coverage.CoverageLivesType == CoverageLivesType.Single)))
                .Select(x => x.Coverage).ToListAsync();
        }

        /// <summary>
        /// Order matters to the deleter: transactions, then the insured-coverage links, then the
        /// coverage itself, so dependent rows come before the row they reference.
        /// </summary>
        private async Task<List<object>> GetListOfEntitiesToDeleteForCovOptions(IFendeVanDbContext persistenceDbContext, Coverage coverageEntity)
        {
            var entitiesToDelete = new List<object>();
            entitiesToDelete.AddRange(
                await persistenceDbContext.Transactions.Where(x => x.CoverageId == coverageEntity.CoverageId).ToListAsync());
            entitiesToDelete.AddRange(
                await persistenceDbContext.InsuredCoverages.Where(x => x.CoverageId == coverageEntity.CoverageId).ToListAsync());
            entitiesToDelete.Add(coverageEntity);
            return entitiesToDelete;
        }

        /// <summary>
        /// A null entity is ignored. When entitiesToDelete is null, the dependent graph is loaded
        /// from the entity maps built for T.
        /// </summary>
        private async Task DeleteEntity<T>(IBaseDbContext dbContext, object entity, List<object> entitiesToDelete = null) where T : class
        {
            if (entity == null)
            {
                return;
            }

            var entityMaps = _persistenceEngineEntityMapsBuilder.BuildMaps<T>();

            // The loader's untyped result is cast to Task<List<object>>; a different return type
            // would throw InvalidCastException here.
            entitiesToDelete = entitiesToDelete ?? await (Task<List<object>>)_persistenceEngineEntityLoader.Load(entity, dbContext, entityMaps);

            // The context must actually be a DbContext for this cast to succeed. The transaction
            // makes the whole graph delete succeed or fail as one unit.
            using (var dbContextTransaction = ((DbContext)dbContext).Database.BeginTransaction())
            {
                try
                {
                    await _persistenceEngineEntityDeleter.DeleteAsync(entitiesToDelete, dbContext, entityMaps, false);

                    dbContextTransaction.Commit();
                }
                catch (Exception exception)
                {
                    _log.Error("Error deleting entity. See exception for details.", exception);
                    dbContextTransaction.Rollback();
                    // The exception is rethrown after the rollback, so a failure stops
                    // DeleteInsured and reaches the caller.
                    throw;
                }
            }
        }
    }
}

/*
 * Deletes term insurance benefits and the insureds attached to them, and returns notifications
 * that describe each removal. DeleteTermInsuranceBenefit removes one coverage together with its
 * insured-coverage links and transactions, and marks the policy's calculation results as stale.
 * DeleteTermInsuranceBenefitInsured, when it is given a parent insured, removes an insured through
 * DeleteInsuredCascade. That cascade first drops the insured's relations, recursing into
 * Additional child insureds, and then deletes each cov-option or term-additional-insured coverage
 * through DeleteTermInsuranceBenefit. Notifications from every nested deletion are collected into
 * one list for the caller.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance
{
    [Bind]
    public class DeleteTermInsuranceBenefitHelper: IDeleteTermInsuranceBenefitHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Used to resolve IDeleteInsuredHelper at the moment it is needed, instead of taking it
        /// through the constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IPolicyStatusHelper _policyStatusHelper;

        public DeleteTermInsuranceBenefitHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel,
            IPolicyStatusHelper policyStatusHelper)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _policyStatusHelper = policyStatusHelper;
        }

        /// <summary>
        /// Detaches the insured from the relation graph and returns the notifications produced by
        /// any child insureds that were deleted on the way.
        /// </summary>
        private async Task<List<BaseNotification>> CleanUpRelations(
            IFendeVanDbContext dbContext, 
            Insured insuredToDelete)
        {
            var notifications = new List<BaseNotification>();

            foreach (var insuredChildRelation in insuredToDelete.InsuredChildRelations)
            {
                // Additional children are deleted along with their parent. For example, insured 7
                // with Additional child 12 calls DeleteTermInsuranceBenefitInsured(policyId, 0,
                // 12, 7). Because a parent id is given, the cascade path runs for insured 12, and
                // the coverageId of 0 is never read there.
                if (insuredChildRelation.InsuredRelationType == InsuredType.Additional)
                {
                    var deleteNotifications = 
                        await DeleteTermInsuranceBenefitInsured(insuredToDelete.PolicyId, 0, insuredChildRelation.ChildInsured.InsuredId, insuredToDelete.InsuredId);

                    if (deleteNotifications.Any())
                    {
                        notifications.AddRange(deleteNotifications);
                    }
                }

                // Removes every relation row that has this child, whatever its parent.
                // Z.EntityFramework.Plus runs this as a batch delete straight against the
                // database, without waiting for SaveChangesAsync.
                await dbContext.InsuredRelations.Where(ir => ir.ChildInsuredId == insuredChildRelation.ChildInsuredId)
                    .DeleteAsync();

            }


            foreach (var insuredParentRelation in insuredToDelete.InsuredParentRelations)
            {
                // Removes only the relations between that parent insured and this insured.
                await dbContext.InsuredRelations.Where(ir => ir.ParentInsuredId == insuredParentRelation.ParentInsuredId && ir.ChildInsuredId == insuredParentRelation.ChildInsuredId)
                    .DeleteAsync();
            }

            return notifications;
        }

        private async Task<List<BaseNotification>> DeleteInsuredCascade(
            IFendeVanDbContext dbContext, 
            Insured insuredToDelete)
        {
            // Relations are cleared first, then the coverages, so the insured row itself is
            // deleted last by the caller.
            var notifications = new List<BaseNotification>();

            var cleanUpNotifications = await CleanUpRelations(dbContext,  insuredToDelete);

            if (cleanUpNotifications.Any())
            {
                notifications.AddRange(cleanUpNotifications);
            }


            // Keeps coverages that are cov options, or term-additional-insured products of type
            // Coverage. Links with no loaded Coverage are skipped.
            var covOptions = insuredToDelete.InsuredCoverages
                .Where(insuredCoverage =>
                { 
                    return insuredCoverage.Coverage != null && 
                        (insuredCoverage.Coverage.CoverageType == CoverageType.CovOption || (insuredCoverage.Coverage.ProductCode == CoverageProductCode.TermAdditionalInsured && insuredCoverage.Coverage.CoverageType == CoverageType.Coverage));
                })
                .ToList();


            foreach (var covOption in covOptions)
            {
                // Each call saves its own changes and adds a benefit-removed notification and a
                // policy-field notification.
                var deleteNotifications =
                        await DeleteTermInsuranceBenefit(covOption.Coverage.PolicyId, covOption.Coverage.CoverageId, covOption.InsuredId);

                if (deleteNotifications.Any())
                {
                    notifications.AddRange(deleteNotifications);
                }
            }

            return notifications;

        }

        public async Task<List<BaseNotification>> DeleteTermInsuranceBenefit(int policyId, int coverageId, int insuredId, int? parentInsuredId = null)
        {
            var notifications = new List<BaseNotification>();
            var dbContext = _dbContextFactory.Get();

            // If no coverage matches, nothing is removed, but the save still runs and both
            // notifications are still returned, with Entity set to null.
            var coverageToDelete = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == coverageId);

            if (coverageToDelete != null)
            {
                if (coverageToDelete.InsuredCoverages.Any())
                {
                    // Loops over a copy, so removing entities cannot change the sequence being
                    // enumerated.
                    foreach (var coverage in coverageToDelete.InsuredCoverages.ToList())
                    {
                        dbContext.InsuredCoverages.Remove(coverage);
                    }
                }

                if (coverageToDelete.Transactions.Any())
                {
                    foreach (var transaction in coverageToDelete.Transactions.ToList())
                    {
                        dbContext.Transactions.Remove(transaction);
                    }
                }

                // Marks the policy's calculation results as out of date, because a coverage is
                // leaving it.
                coverageToDelete.Policy = await _policyStatusHelper.SetCalcResultsAreUpToDateAsync(coverageToDelete.Policy, false, dbContext);

                dbContext.Coverages.Remove(coverageToDelete);
            }

            await dbContext.SaveChangesAsync();

            // policyId must name an existing policy, since its PortfolioId and PolicyId are read
            // below. The policy is loaded after the save, so FieldValue reports the flag as it
            // stands after this deletion.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == policyId);

            // Tells listeners which insured, and which parent if there is one, the removed benefit
            // belonged to.
            var hubInformations = new List<object>
            {
                new TermInsuranceHubInformation
                {
                    InsuredId = insuredId,
                    ParentInsuredId = parentInsuredId
                }
            };

            notifications.Add(
                new EntityAddedOrRemovedNotification
                {
                    EntityType = Core.Infrastructure.Types.Enums.EntityType.TermInsuranceBenefit,
                    Entity = coverageToDelete,
                    PortfolioId = policy.PortfolioId,
                    EntityId = coverageId,
                    ActionType =  Core.Infrastructure.Types.Enums.CommandActionType.ExecuteProcedure,
                    EntityAddRemoveType = Core.Infrastructure.Types.Enums.EntityAddRemoveType.Removed,
                    PolicyId = policy.PolicyId,
                    HubInformationList = hubInformations
                });

            notifications.Add(new PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = PolicyNameOf.CalcResultsAreUpToDate,
                FieldValue = policy.CalcResultsAreUpToDate,
                Policy = policy,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.SaveChanges
            });

            return notifications;
        }

        public async Task<List<BaseNotification>> DeleteTermInsuranceBenefitInsured(int policyId, int coverageId, int insuredId, int? parentInsuredId = null)
        {
            var notifications = new List<BaseNotification>();

            // Without a parent this is only a benefit deletion, and the insured itself is kept.
            if (!parentInsuredId.HasValue)
            {
                return await DeleteTermInsuranceBenefit(policyId, coverageId, insuredId);
            }

            var dbContext = _dbContextFactory.Get();

            var insuredToDelete = await dbContext.Insureds.FirstOrDefaultAsync(i => i.InsuredId == insuredId);
            // An unknown insured yields an empty list, with no error and no save.
            if (insuredToDelete == null) return notifications;

            // Taken before the insured is deleted, because the policy is still needed for the
            // status update and the notification.
            var policy = insuredToDelete.Policy;

            var deleteNotifications = await DeleteInsuredCascade(dbContext, insuredToDelete);
            if (deleteNotifications.Any())
            {
                notifications.AddRange(deleteNotifications);
            }

            // Read before the batch delete below, so the participant can still be cleaned up once
            // the insured row is gone.
            var participantId = insuredToDelete.ParticipantId;

            // A batch delete that runs immediately, bypassing the change tracker. The relations
            // and coverages were already removed by the cascade above.
            await dbContext.Insureds.Where(i => i.InsuredId == insuredToDelete.InsuredId).DeleteAsync();

            await _fendeVanKernel.Get<IDeleteInsuredHelper>().CleanUpRelatedParticipant(dbContext, participantId);

            // Marks the calculation results as stale. The SaveChangesAsync call that follows
            // persists this together with the participant clean-up.
            policy = await _policyStatusHelper.SetCalcResultsAreUpToDateAsync(policy, false, dbContext);

            await dbContext.SaveChangesAsync();

            // The insured's own removal notification is appended after those of its nested
            // coverages and children.
            notifications.Add(new EntityAddedOrRemovedNotification
            {
                EntityType = Core.Infrastructure.Types.Enums.EntityType.Insured,
                PortfolioId = policy.PortfolioId,
                EntityId = insuredToDelete.InsuredId,
                PolicyId = policy.PolicyId,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.ExecuteProcedure,
                EntityAddRemoveType = Core.Infrastructure.Types.Enums.EntityAddRemoveType.Removed
            });

            return notifications;
        }
    
    }
}

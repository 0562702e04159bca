using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CovOptions.Common;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using ShortBus;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{

    [Bind]
    public class DeleteCovOptionCommandHandler : IAsyncRequestHandler<DeleteCovOptionCommand, DeleteCovOptionCommandResponse>, IRequestHandler<DeleteCovOptionCommand, DeleteCovOptionCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public DeleteCovOptionCommandHandler(IFendeVanDbContextFactory dbContextFactory,
                                             IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }


        [Logging] 
        public DeleteCovOptionCommandResponse Handle(DeleteCovOptionCommand command)
        {
            // With no coverage matching CoverageId this path skips the steps that need it, as
            // the async path does.
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            Coverage coverageToDelete = dbContext.Coverages.FirstOrDefault(c => c.CoverageId == command.CoverageId);
            // Children are loaded before anything is removed so they can be detached first; each
            // child's insured links and case transactions must go before the child itself.
            List<Coverage> childCoveragesToDelete = dbContext.Coverages.Where(c => c.ParentCoverageId == command.CoverageId).ToList();

            // The sync path finds the parent through the loaded coverage, so a missing coverage
            // skips this step; the async path uses command.ParentCoverage and tolerates a missing
            // coverage.
            if (command.ActionType == CommandActionType.Trigger && coverageToDelete != null && coverageToDelete.ParentCoverageId != null)
            {
                // The parent is removed only when this coverage is its last remaining child; a
                // parent with other children keeps them and itself.
                bool anyChildOtherCoverages = dbContext.Coverages.Any(c => c.ParentCoverageId == coverageToDelete.ParentCoverageId && c.CoverageId != command.CoverageId);

                if (!anyChildOtherCoverages)
                {
                    var parentCoverageToDelete = dbContext.Coverages.FirstOrDefault(c => c.CoverageId == coverageToDelete.ParentCoverageId);
                    dbContext.Coverages.Remove(parentCoverageToDelete);
                }
            }

            if (childCoveragesToDelete.Any())
            {
                foreach (var coverage in childCoveragesToDelete)
                {
                    if (coverage.InsuredCoverages.Any()) 
                    {
                        var insuredCoveragesToDelete = coverage.InsuredCoverages.ToList();
                        foreach (var insuredCoverage in insuredCoveragesToDelete) dbContext.InsuredCoverages.Remove(insuredCoverage);
                    }

                    if (coverage.CaseTransactions.Any())
                    {
                        var caseTransactionsToDelete = coverage.CaseTransactions.ToList();
                        foreach (var caseTransaction in caseTransactionsToDelete) dbContext.CaseTransactions.Remove(caseTransaction);
                    }

                    dbContext.Coverages.Remove(coverage); 
                }
            }

            if (coverageToDelete != null && coverageToDelete.InsuredCoverages.Any())
            {
                var insuredCoveragesToDelete = coverageToDelete.InsuredCoverages.ToList();
                foreach (var insuredCoverage in insuredCoveragesToDelete)
                {
                    // For an owner waiver the linked insured row is removed as well; for any other
                    // coverage the insured is left in place so it can be attached to a new
                    // coverage.
                    if (command.IsOwnerWaiver) dbContext.Insureds.Remove(insuredCoverage.Insured);
                    dbContext.InsuredCoverages.Remove(insuredCoverage);
                }
            }

            if (coverageToDelete != null && coverageToDelete.CaseTransactions.Any())
            {
                var caseTransactionsToDelete = coverageToDelete.CaseTransactions.ToList();
                foreach (var caseTransaction in caseTransactionsToDelete) dbContext.CaseTransactions.Remove(caseTransaction); // This removal may involve Scenarios and ScenarioValues sepcific to Transactions
            }

            bool notifyCalcResultsAreUpToDateChange = true;
            // Flagging the policy's calculations as stale before saving lets the saved state and
            // the notification below both report false.
            if (coverageToDelete != null) coverageToDelete.Policy.CalcResultsAreUpToDate = false;
            var policy = coverageToDelete != null
                ? dbContext.Policies.FirstOrDefault(p => p.PolicyId == coverageToDelete.PolicyId)
                : dbContext.Policies.FirstOrDefault(p => p.PolicyId == command.PolicyId);
            // Removal order matters: insured links, case transactions and child coverages are all
            // removed before this coverage, because any row still pointing at it would break the
            // foreign key on save.
            if (coverageToDelete != null) dbContext.Coverages.Remove(coverageToDelete); // This must be the last node in the tree, if is has any children this would result in foriegn key constraint

            // The notifications are built from state that must already be saved, so SaveChanges
            // comes before any of them are created.
            dbContext.SaveChanges(); // Persist changes here so that they are included in the to-be-generated snapshot

            // The sync path gathers notifications in the response for the caller to publish; the
            // async path publishes them itself through the mediator.
            var syncNotifications = new List<INotification>();
            syncNotifications.Add(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.OptionalBenefit,
                Entity = coverageToDelete,
                IsOwnerWaiver = command.IsOwnerWaiver,
                PortfolioId = policy.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = command.CoverageId,
                ActionType = command.ActionType,
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                PolicyId = command.PolicyId,
            });

            // This flag is always true, so the policy field notification is always produced.
            if (notifyCalcResultsAreUpToDateChange)
            {
                syncNotifications.Add(new PolicyFieldChangedNotification
                {
                    EntityId = policy.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = policy.CalcResultsAreUpToDate,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = command.ConnectionId,
                    Policy = policy,
                    ActionType = CommandActionType.NoValidationRequired
                });
            }

            return new DeleteCovOptionCommandResponse
            {
                SyncNotifications = syncNotifications,
            };
        }


        [Logging] 
        public async Task<DeleteCovOptionCommandResponse> HandleAsync(DeleteCovOptionCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            // A missing coverage is tolerated here: children are still removed and the
            // notifications still go out carrying a null entity.
            Coverage coverageToDelete = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == command.CoverageId);
            List<Coverage> childCoveragesToDelete = await dbContext.Coverages.Where(c => c.ParentCoverageId == command.CoverageId).ToListAsync();

            if (command.ActionType == CommandActionType.Trigger && command.ParentCoverage != null)
            {
                // The parent is identified by command.ParentCoverage, so a caller that leaves it
                // null never triggers removal of the parent.
                bool anyChildOtherCoverages = await dbContext.Coverages.AnyAsync(c => c.ParentCoverageId == command.ParentCoverage.CoverageId && c.CoverageId != command.CoverageId);

                if (!anyChildOtherCoverages)
                {
                    // If we trigger delete of an (AD&D child) coverage, then if the parent has no other child coverages we also want to delete it
                    var parentCoverageToDelete = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == command.ParentCoverage.CoverageId);
                    dbContext.Coverages.Remove(parentCoverageToDelete);
                }
            }

            if (childCoveragesToDelete.Any())
            {
                foreach (var coverage in childCoveragesToDelete)
                {
                    if (coverage.InsuredCoverages.Any()) // We may never have any for children (AD&D Rider), but we process along with the parent in any case (i.e. parent with no AD&D Rider children)
                    {
                        var insuredCoveragesToDelete = coverage.InsuredCoverages.ToList();
                        foreach (var insuredCoverage in insuredCoveragesToDelete) dbContext.InsuredCoverages.Remove(insuredCoverage);
                    }

                    if (coverage.CaseTransactions.Any())
                    {
                        var caseTransactionsToDelete = coverage.CaseTransactions.ToList();
                        foreach (var caseTransaction in caseTransactionsToDelete) dbContext.CaseTransactions.Remove(caseTransaction);
                    }

                    dbContext.Coverages.Remove(coverage); // Only remove the coverage when we've removed all related entities that have foriegn keys related to the coverage
                }
            }
            
            if (coverageToDelete != null) // Rather than a nullreference exception, just bypass if there is no coverage to delete
            {
                if (coverageToDelete.InsuredCoverages.Any())
                {
                    var insuredCoveragesToDelete = coverageToDelete.InsuredCoverages.ToList();
                    foreach (var insuredCoverage in insuredCoveragesToDelete)
                    {
                        if (command.IsOwnerWaiver)
                            // When we delete a 'Waiver of Premium - Payor' cov-option, we delete the insured as well 
                            // (which we would never do for a regular cov-option since we allow insureds to orphan and be associated to new cov-options in the GUI
                            dbContext.Insureds.Remove(insuredCoverage.Insured);

                        dbContext.InsuredCoverages.Remove(insuredCoverage); // Only remove the coverage when we've removed all related entities that have foriegn keys related to the coverage
                    }
                }

                if (coverageToDelete.CaseTransactions.Any())
                {
                    var caseTransactionsToDelete = coverageToDelete.CaseTransactions.ToList();
                    foreach (var caseTransaction in caseTransactionsToDelete) dbContext.CaseTransactions.Remove(caseTransaction); // This removal may involve Scenarios and ScenarioValues sepcific to Transactions
                }

                // The stale flag is set only when the coverage exists, yet the field notification
                // below is still sent either way.
                coverageToDelete.Policy.CalcResultsAreUpToDate = false;
                dbContext.Coverages.Remove(coverageToDelete); // This must be the last node in the tree, if is has any children this would result in foriegn key constraint
            }

            bool notifyCalcResultsAreUpToDateChange = true;
            // Saving before notifying lets handlers of the notifications see the removals already
            // written.
            await dbContext.SaveChangesAsync(); // Persist changes here so that they are included in the to-be-generated snapshot

            // The policy is looked up by command.PolicyId after the save; if it is not found, the
            // notifications below throw.
            var policy = dbContext.Policies.FirstOrDefault(p => p.PolicyId == command.PolicyId);
            
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
                                        {
                                            EntityType = EntityType.OptionalBenefit,
                                            IsOwnerWaiver = command.IsOwnerWaiver,
                                            Entity = coverageToDelete,
                                            PortfolioId = policy.PortfolioId,
                                            ConnectionId = command.ConnectionId,
                                            EntityId = command.CoverageId,
                                            ActionType = command.ActionType,
                                            EntityAddRemoveType = EntityAddRemoveType.Removed,
                                            PolicyId = policy.PolicyId,
                                        });

            if (notifyCalcResultsAreUpToDateChange)
            {
                await _mediator.NotifyAsync(new PolicyFieldChangedNotification
                                            {
                                                EntityId = policy.PolicyId,
                                                FieldName = "CalcResultsAreUpToDate",
                                                FieldValue = policy.CalcResultsAreUpToDate,
                                                ModelFieldName = "CalcResultsAreUpToDate",
                                                ConnectionId = command.ConnectionId,
                                                Policy = policy,
                                                ActionType = CommandActionType.NoValidationRequired
                                            });
            }

            return new DeleteCovOptionCommandResponse();
        }
    }

    /// <summary>
    /// Only SyncNotifications is filled, and only by the sync handler; IsRootCovOption and
    /// CovOption are never set here.
    /// </summary>
    public class DeleteCovOptionCommandResponse : CommandResponse
    {
        public bool IsRootCovOption { get; set; }

        public string CovOption { get; set; }

        public List<INotification> SyncNotifications { get; set; }
    }
}

/*
 * Tears down what hangs off one insured: its links to other insureds and its links to coverages.
 * HandleAsync and Handle follow the same path, one awaiting and one blocking. Each looks up the
 * insured in the Elements context and clears its relations, sending a DeleteInsuredCommand for
 * each Additional child. It then walks the insured's coverages and either deletes a coverage
 * outright, reduces a shared coverage to single-life, or passes optional-benefit coverages to the
 * optional-benefit helper. Error messages from every step are gathered into one CommandResponse
 * instead of stopping the run, and each coverage change is broadcast with the caller's connection
 * id.
 */
namespace FendeVan.Core.Workflows.Insureds.Commands
{
  using System.Collections.Generic;
  using System.Data.Entity;
  using System.Dynamic;
  using System.Linq;
  using System.Threading.Tasks;
  using Coverages.Helpers;
  using CovOptions.Helpers;
  using FendeVan.Core.Models.Constants;
  using FendeVan.Core.Models.Messages;
  using FendeVan.Core.Infrastructure.Interceptors;
  using FendeVan.Core.Workflows.Common.Responses;
  using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
  using Models;
  using Models.DatabaseContexts;
  using Models.DatabaseContexts.Factory;
  using ShortBus;
  using Shared.Infrastructure.Ninject;
  using Shared.Models.DatabaseContexts;
  using Z.EntityFramework.Plus;

  /// <summary>
  /// Registered under both the async and the sync handler interface, so either mediator path
  /// reaches this one class. Each public handler calls only the private helpers of its own kind,
  /// awaiting or blocking.
  /// </summary>
  [Bind(typeof(IAsyncRequestHandler<DeleteInsuredCascadeCommand, CommandResponse>)),
    Bind(typeof(IRequestHandler<DeleteInsuredCascadeCommand, CommandResponse>))]
  public class DeleteInsuredCascadeCommandHandler :
    IAsyncRequestHandler<DeleteInsuredCascadeCommand, CommandResponse>,
    IRequestHandler<DeleteInsuredCascadeCommand, CommandResponse>
  {
    private readonly IDeleteOptionalBenefitHelper _deleteOptionalBenefitHelper;
    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly IMediator _mediator;
    private readonly IDeleteCoverageHelper _deleteCoverageHelper;
    /// <summary>
    /// Used as a service locator: the entity-added-or-removed notification helper is resolved from
    /// it at the moment a coverage is deleted, not injected through the constructor.
    /// </summary>
    private readonly IFendeVanKernel _fendeVanKernel;

    public DeleteInsuredCascadeCommandHandler(IFendeVanDbContextFactory dbContextFactory,
      IMediator mediator, IDeleteOptionalBenefitHelper deleteOptionalBenefitHelper,
      IDeleteCoverageHelper deleteCoverageHelper, IFendeVanKernel fendeVanKernel)
    {
      _deleteOptionalBenefitHelper = deleteOptionalBenefitHelper;
      _dbContextFactory = dbContextFactory;
      _mediator = mediator;
      _deleteCoverageHelper = deleteCoverageHelper;
      _fendeVanKernel = fendeVanKernel;
    }

    [Logging]
    public async Task<CommandResponse> HandleAsync(DeleteInsuredCascadeCommand command)
    {
      var commandResponse = new CommandResponse();
      // All lookups, deletions and saves in this run share this one context, which is passed into
      // every private helper below.
      var dbContext = _dbContextFactory.Get(SchemaName.Elements);
      var insuredToDelete = await dbContext.Insureds.FirstOrDefaultAsync(i => i.InsuredId == command.InsuredId);

      // An unknown id ends the run with a single error message and touches no data.
      if (insuredToDelete == null)
      {
        commandResponse.Messages.Add(new Message("ErrorReadingInsured", MessageSeverity.Error));
        return commandResponse;
      }

      // Relations are handled before coverages; failures there are recorded but do not stop the
      // coverage pass that follows.
      var cleanUpRelationsMessages = await CleanUpRelationsAsync(dbContext, insuredToDelete, command.ConnectionId);

      if (cleanUpRelationsMessages.Any())
      {
        commandResponse.Messages.AddRange(cleanUpRelationsMessages);
      }

      // Iterates over a copied list because the coverage steps can remove this insured's links
      // while the loop runs; links whose Coverage is null are skipped.
      foreach (var insuredCoverage in insuredToDelete.InsuredCoverages.ToList()
        .Where(insuredCoverage => insuredCoverage.Coverage != null).ToList())
      {
        // Coverage types other than Coverage and CovOption fall through the switch with nothing
        // done and no message added.
        switch (insuredCoverage.Coverage.CoverageType)
        {
          case CoverageType.Coverage:
            var cleanUpRelatedCoverageMessages =
              await CleanUpRelatedCoveragesAsync(dbContext, insuredCoverage, command.ConnectionId);

            if (cleanUpRelatedCoverageMessages.Any())
            {
              commandResponse.Messages.AddRange(cleanUpRelatedCoverageMessages);
            }
            break;
          case CoverageType.CovOption:
            var cleanUpRelatedCovOptionsMessages =
              await CleanUpRelatedCovOptionsAsync(insuredCoverage, command.ConnectionId, dbContext);

            if (cleanUpRelatedCovOptionsMessages.Any())
            {
              commandResponse.Messages.AddRange(cleanUpRelatedCovOptionsMessages);
            }
            break;
        }
      }

      return commandResponse;
    }

    /// <summary>
    /// Same flow as HandleAsync, but every step blocks instead of awaiting.
    /// </summary>
    [Logging]
    public CommandResponse Handle(DeleteInsuredCascadeCommand command)
    {
      var commandResponse = new CommandResponse();
      var dbContext = _dbContextFactory.Get(SchemaName.Elements);
      var insuredToDelete = dbContext.Insureds.FirstOrDefault(i => i.InsuredId == command.InsuredId);

      if (insuredToDelete == null)
      {
        commandResponse.Messages.Add(new Message("ErrorReadingInsured", MessageSeverity.Error));
        return commandResponse;
      }

      var cleanUpRelationsMessages = CleanUpRelations(dbContext, insuredToDelete, command.ConnectionId);

      if (cleanUpRelationsMessages.Any())
      {
        commandResponse.Messages.AddRange(cleanUpRelationsMessages);
      }

      foreach (var insuredCoverage in insuredToDelete.InsuredCoverages.ToList()
        .Where(insuredCoverage => insuredCoverage.Coverage != null).ToList())
      {
        switch (insuredCoverage.Coverage.CoverageType)
        {
          case CoverageType.Coverage:
            var cleanUpRelatedCoverageMessages =
              CleanUpRelatedCoverages(dbContext, insuredCoverage, command.ConnectionId);

            if (cleanUpRelatedCoverageMessages.Any())
            {
              commandResponse.Messages.AddRange(cleanUpRelatedCoverageMessages);
            }
            break;
          case CoverageType.CovOption:
            var cleanUpRelatedCovOptionsMessages =
              CleanUpRelatedCovOptions(insuredCoverage, command.ConnectionId, dbContext);

            if (cleanUpRelatedCovOptionsMessages.Any())
            {
              commandResponse.Messages.AddRange(cleanUpRelatedCovOptionsMessages);
            }
            break;
        }
      }

      return commandResponse;
    }

    /// <summary>
    /// Chooses between deleting the coverage and shrinking it to single-life. It is deleted when it
    /// is already single-life, has one link, or every link points at this insured. For example,
    /// links for insureds 5 and 5 while deleting 5 delete it, but links for 5 and 7 make it a
    /// single-life coverage for 7.
    /// </summary>
    private async Task<List<Message>> CleanUpRelatedCoveragesAsync(IFendeVanDbContext dbContext,
      InsuredCoverage insuredCoverage, string connectionId)
    {
      var returnMessages = new List<Message>();
      var coverage = insuredCoverage.Coverage;

      if (coverage.CoverageLivesType == CoverageLivesType.Single
          || coverage.InsuredCoverages.Count == 1
          || coverage.InsuredCoverages.All(ic => ic.InsuredId == insuredCoverage.InsuredId))
      {
        var coverageId = coverage.CoverageId;
        var messages = await DeleteCoverageAsync(coverageId, dbContext, connectionId);
        returnMessages.AddRange(messages);
      }
      else
      {
        var messages = await ChangeCoverageToSingleAsync(dbContext, insuredCoverage, connectionId);
        returnMessages.AddRange(messages);
      }

      return returnMessages;
    }

    private async Task<List<Message>> DeleteCoverageAsync(int coverageId, IFendeVanDbContext dbContext,
      string connectionId)
    {
      var messages = new List<Message>();

      // Loads the coverage with its transactions and links, then its policy with all of that
      // policy's coverages, so the delete helper gets the whole graph to work on.
      var coverageToDelete = await dbContext.Coverages.Where(c => c.CoverageId == coverageId)
        .Include(c => c.Transactions)
        .Include(c => c.InsuredCoverages).FirstOrDefaultAsync();

      var policy = await dbContext.Policies.Where(p => p.PolicyId == coverageToDelete.PolicyId)
        .Include(p => p.Coverages).FirstOrDefaultAsync();


      // A null id list from the helper means no notification is sent and the method returns at
      // once.
      var insuredIds = await _deleteCoverageHelper.DeleteCoverage(dbContext, coverageToDelete, policy);

      if (insuredIds == null)
      {
        return messages;
      }

      // Listeners receive the ids of the insureds the helper reports, so they can refresh those
      // insureds.
      var hubInformationList = new List<object>
      {
        new FendeVan.Core.Workflows.Coverages.Commands.Information.InsuredToRefreshHubInformation()
        {
           InsuredIds = insuredIds
        }       
      };

      // Announces the removal of the coverage under its policy and portfolio, tagged with the
      // connection id of the caller.
      var service = _fendeVanKernel.Get<IEntityAddedOrRemovedNotificationHelper>();

      await service.SendEntityAddedOrRemovedNotificationAsync(new Workflows.Common.Notifications.EntityAddedOrRemovedNotification
      {
        ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Change,
        ConnectionId = connectionId,
        EntityAddRemoveType = FendeVan.Core.Infrastructure.Types.Enums.EntityAddRemoveType.Removed,
        EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
        EntityId = coverageId,
        PolicyId = policy.PolicyId,
        PortfolioId = policy.PortfolioId,
        HubInformationList = hubInformationList
      }, policy);

      return messages;
    }

    /// <summary>
    /// Turns a shared coverage into a single-life one that keeps the other insured. This insured's
    /// link is removed first, so FirstOrDefault returns the remaining insured. For example, with
    /// links for 5 and 7 and insured 5 being deleted, insured 7's link is swapped for a new Primary
    /// link.
    /// </summary>
    private async Task<List<Message>> ChangeCoverageToSingleAsync(IFendeVanDbContext dbContext,
      InsuredCoverage insuredCoverage, string connectionId)
    {
      var messages = new List<Message>();
      var coverage = insuredCoverage.Coverage;
      // Set before the links change; this same value is later sent as the field's new value in the
      // notification.
      coverage.CoverageLivesType = CoverageLivesType.Single;
      coverage.InsuredCoverages.Remove(insuredCoverage);
      var secondInsuredCoverage = coverage.InsuredCoverages.FirstOrDefault();

      if (secondInsuredCoverage != null)
      {
        // The remaining link is replaced by a new object instead of being edited. The new link
        // carries the same coverage and insured ids but is marked Primary.
        var newSecondInsuredCoverage = new InsuredCoverage
        {
          CoverageId = secondInsuredCoverage.CoverageId,
          InsuredId = secondInsuredCoverage.InsuredId,
          InsuredType = InsuredType.Primary
        };

        coverage.InsuredCoverages.Remove(secondInsuredCoverage);
        coverage.InsuredCoverages.Add(newSecondInsuredCoverage);
      }

      // Marks this insured's link for deletion in the context; the save below then writes this and
      // all the collection changes made above.
      dbContext.InsuredCoverages.Remove(insuredCoverage);
      await dbContext.SaveChangesAsync(false);

      // Published only after the save. It reports the CoverageType field with the new lives type
      // and reads the policy id through the coverage's Policy navigation.
      await _mediator.NotifyAsync(new FendeVan.Core.Workflows.Coverages.Notifications.
        CoverageFieldChangedNotification
      {
        ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Change,
        EntityId = coverage.CoverageId,
        FieldName = "CoverageType",
        FieldValue = coverage.CoverageLivesType,
        ConnectionId = connectionId,
        Coverage = coverage,
        PolicyId = coverage.Policy.PolicyId
      });

      return messages;
    }


    /// <summary>
    /// Blocking twin of CleanUpRelatedCoveragesAsync, with the same three-way test deciding between
    /// delete and change to single.
    /// </summary>
    private List<Message> CleanUpRelatedCoverages(IFendeVanDbContext dbContext,
      InsuredCoverage insuredCoverage, string connectionId)
    {
      var returnMessages = new List<Message>();
      var coverage = insuredCoverage.Coverage;

      if (coverage.CoverageLivesType == CoverageLivesType.Single
          || coverage.InsuredCoverages.Count == 1
          || coverage.InsuredCoverages.All(ic => ic.InsuredId == insuredCoverage.InsuredId))
      {
        var coverageId = coverage.CoverageId;
        var messages = DeleteCoverage(coverageId, dbContext, connectionId);
        returnMessages.AddRange(messages);
      }
      else
      {
        var messages = ChangeCoverageToSingle(dbContext, insuredCoverage, connectionId);
        returnMessages.AddRange(messages);
      }

      return returnMessages;
    }

    /// <summary>
    /// Blocking twin of DeleteCoverageAsync; it calls the helper's sync delete and the sync
    /// notification send.
    /// </summary>
    private List<Message> DeleteCoverage(int coverageId, IFendeVanDbContext dbContext,
      string connectionId)
    {
      var messages = new List<Message>();

      var coverageToDelete = dbContext.Coverages.Where(c => c.CoverageId == coverageId)
        .Include(c => c.Transactions)
        .Include(c => c.InsuredCoverages).FirstOrDefault();

      var policy = dbContext.Policies.Where(p => p.PolicyId == coverageToDelete.PolicyId)
        .Include(p => p.Coverages).FirstOrDefault();

      var insuredIds = _deleteCoverageHelper.DeleteCoverageSync(dbContext, coverageToDelete, policy);

      if (insuredIds == null)
      {
        return messages;
      }

      var hubInformationList = new List<object>
      {
        new FendeVan.Core.Workflows.Coverages.Commands.Information.InsuredToRefreshHubInformation()
        {
          InsuredIds = insuredIds
        }
      };

      var entity = _fendeVanKernel.Get<IEntityAddedOrRemovedNotificationHelper>();
      entity.SendEntityAddedOrRemovedNotification(new Workflows.Common.Notifications.EntityAddedOrRemovedNotification
      {
        ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Change,
        ConnectionId = connectionId,
        EntityAddRemoveType = FendeVan.Core.Infrastructure.Types.Enums.EntityAddRemoveType.Removed,
        EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
        EntityId = coverageId,
        PolicyId = policy.PolicyId,
        PortfolioId = policy.PortfolioId,
        HubInformationList = hubInformationList
      }, policy);

      return messages;
    }

    /// <summary>
    /// Blocking twin of ChangeCoverageToSingleAsync; the order of removal, replacement, save and
    /// notification is the same.
    /// </summary>
    private List<Message> ChangeCoverageToSingle(IFendeVanDbContext dbContext, InsuredCoverage insuredCoverage,
      string connectionId)
    {
      var messages = new List<Message>();
      var coverage = insuredCoverage.Coverage;
      coverage.CoverageLivesType = CoverageLivesType.Single;
      coverage.InsuredCoverages.Remove(insuredCoverage);
      var secondInsuredCoverage = coverage.InsuredCoverages.FirstOrDefault();

      if (secondInsuredCoverage != null)
      {
        var newSecondInsuredCoverage = new InsuredCoverage
        {
          CoverageId = secondInsuredCoverage.CoverageId,
          InsuredId = secondInsuredCoverage.InsuredId,
          InsuredType = InsuredType.Primary
        };

        coverage.InsuredCoverages.Remove(secondInsuredCoverage);
        coverage.InsuredCoverages.Add(newSecondInsuredCoverage);
      }

      dbContext.InsuredCoverages.Remove(insuredCoverage);
      dbContext.SaveChanges(false);

      _mediator.Notify(new Workflows.Coverages.Notifications.CoverageFieldChangedNotification
      {
        ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Change,
        EntityId = coverage.CoverageId,
        FieldName = "CoverageType",
        FieldValue = coverage.CoverageLivesType,
        ConnectionId = connectionId,
        Coverage = coverage,
        PolicyId = coverage.Policy.PolicyId
      });

      return messages;
    }

    /// <summary>
    /// Optional-benefit coverages are removed by the helper using only the coverage id and the
    /// shared context. The returned list stays empty, so this step adds no messages to the
    /// response.
    /// </summary>
    private async Task<List<Message>> CleanUpRelatedCovOptionsAsync(InsuredCoverage insuredCoverage, string connectionId,
      IFendeVanDbContext dbContext)
    {
      var returnMessages = new List<Message>();
      await _deleteOptionalBenefitHelper.DeleteOptionalBenefit(insuredCoverage.Coverage.CoverageId, dbContext);
      return returnMessages;
    }

    private List<Message> CleanUpRelatedCovOptions(InsuredCoverage insuredCoverage, string connectionId,
      IFendeVanDbContext dbContext)
    {
      var returnMessages = new List<Message>();
      // Blocks on the helper's task through Result; the value it returns is discarded.
      var unused = _deleteOptionalBenefitHelper.DeleteOptionalBenefit(insuredCoverage.Coverage.CoverageId, dbContext).Result;

      return returnMessages;
    }

    /// <summary>
    /// Clears links in both directions of the insured hierarchy. For each child relation, an
    /// Additional child is itself deleted through a separate DeleteInsuredCommand, and a failing
    /// response adds one ErrorDeletingInsured message for that child. Children of other types are
    /// only unlinked, not deleted.
    /// </summary>
    private async Task<List<Message>> CleanUpRelationsAsync(IFendeVanDbContext dbContext,
      Insured insuredToDelete, string connectionId)
    {
      var returnMessages = new List<Message>();

      foreach (var insuredChildRelation in insuredToDelete.InsuredChildRelations)
      {
        if (insuredChildRelation.InsuredRelationType == InsuredType.Additional)
        {
          var commandResponse = await _mediator.RequestAsync(new DeleteInsuredCommand
          {
            ConnectionId = connectionId,
            InsuredId = insuredChildRelation.ChildInsured.InsuredId
          });

          if (commandResponse.HasException())
          {
            returnMessages.Add(new Message("ErrorDeletingInsured", MessageSeverity.Error));
          }
        }

        // The Z.EntityFramework.Plus batch delete runs straight against the database without
        // loading rows. It removes every relation whose child is this child, including links from
        // parents other than the insured being deleted.
        await dbContext.InsuredRelations.Where(ir => ir.ChildInsuredId == insuredChildRelation.ChildInsuredId)
          .DeleteAsync();
      }

      // Only the link between each parent and this insured is deleted; siblings under the same
      // parent keep their links.
      foreach (var insuredParentRelation in insuredToDelete.InsuredParentRelations)
      {
        await dbContext.InsuredRelations.Where(ir => ir.ParentInsuredId == insuredParentRelation.ParentInsuredId
            && ir.ChildInsuredId == insuredToDelete.InsuredId)
          .DeleteAsync();
      }

      return returnMessages;
    }

    /// <summary>
    /// Blocking twin of CleanUpRelationsAsync. The child deletion request is still sent through
    /// RequestAsync and waited on with Result.
    /// </summary>
    private List<Message> CleanUpRelations(IFendeVanDbContext dbContext,
      Insured insuredToDelete, string connectionId)
    {
      var returnMessages = new List<Message>();

      foreach (var insuredChildRelation in insuredToDelete.InsuredChildRelations)
      {
        if (insuredChildRelation.InsuredRelationType == InsuredType.Additional)
        {
          var commandResponse = _mediator.RequestAsync(new DeleteInsuredCommand
          {
            ConnectionId = connectionId,
            InsuredId = insuredChildRelation.ChildInsured.InsuredId
          }).Result;

          if (commandResponse.HasException())
          {
            returnMessages.Add(new Message("ErrorDeletingInsured", MessageSeverity.Error));
          }
        }

        // Runs immediately in the database, the same way as the batch delete in the async version.
        dbContext.InsuredRelations.Where(ir => ir.ChildInsuredId == insuredChildRelation.ChildInsuredId).Delete();
      }

      foreach (var insuredParentRelation in insuredToDelete.InsuredParentRelations)
      {
        dbContext.InsuredRelations.Where(ir => ir.ParentInsuredId == insuredParentRelation.ParentInsuredId
          && ir.ChildInsuredId == insuredToDelete.InsuredId).Delete();
      }

      return returnMessages;
    }
  }
}

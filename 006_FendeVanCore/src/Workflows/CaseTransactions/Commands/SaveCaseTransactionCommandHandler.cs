/*
 * Saves one case transaction, new or existing, and announces the change. HandleAsync creates or
 * loads the entity in the common schema and copies the incoming information onto it with
 * AutoMapper. It then validates the result against the save-transaction rules and adds and saves
 * it only when no error is found. After saving, it starts either an added or an updated
 * notification, plus a policy-field notification that marks calculation results as out of date,
 * and awaits them together.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using AutoMapper;

using Common.Logging;

using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Validation.Common;

using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class SaveCaseTransactionCommandHandler : IAsyncRequestHandler<SaveCaseTransactionCommand, SaveCaseTransactionCommandResponse>
  {
    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly IValidationRulesProvider _validationRulesProvider;
    private readonly IValidationHelper _validationHelper;
    private readonly IMediator _mediator;

    private readonly ILog _log = LogManager.GetCurrentClassLogger();

    public SaveCaseTransactionCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IValidationRulesProvider validationRulesProvider, IValidationHelper validationHelper)
    {
      _validationRulesProvider = validationRulesProvider;
      _validationHelper = validationHelper;
      _dbContextFactory = dbContextFactory;
      _mediator = mediator;
    }


    [Logging]
    public virtual async Task<SaveCaseTransactionCommandResponse> HandleAsync(SaveCaseTransactionCommand command)
    {
      var commandResponse = new SaveCaseTransactionCommandResponse();
      // IsNew is echoed back and IsValid starts true; only a validation error turns it false.
      commandResponse.IsNew = command.IsNew;
      commandResponse.IsValid = true;

      var dbContext = _dbContextFactory.Get(SchemaName.Common);

      // A fresh entity from the set is the target for new transactions; it is not tracked until
      // Add is called below.
      var caseTransaction = dbContext.CaseTransactions.Create();

      if (!commandResponse.IsNew)
      {
        // For an update, the created entity is discarded and the tracked row with the given id is
        // loaded instead.
        caseTransaction = await dbContext.CaseTransactions.FirstOrDefaultAsync(c => c.CaseTransactionId == command.CaseTransactionInformation.CaseTransactionId);
      }

      // Only the update path with an unknown id reaches this point. The response then has IsValid
      // true, no CaseTransaction and no validation messages.
      if (caseTransaction == null)
      {
        return commandResponse;
      }

      SetCaseTransactionValues(command.CaseTransactionInformation, caseTransaction);

      var caseTransactionValidationRules = _validationRulesProvider.GetSaveTransactionValidationRules();
      // Validation runs on the mapped but unsaved entity. If any message is an error, nothing is
      // added or saved and no notification is sent.
      commandResponse.ValidationMessages = await _validationHelper.ValidateEntityAsync(caseTransaction, EntityType.CaseTransaction, caseTransactionValidationRules);

      if (commandResponse.ValidationMessages.HasErrors())
      {
        commandResponse.IsValid = false;
        return commandResponse;
      }

      if (command.IsNew)
      {
        // A loaded row is already tracked, so only a new entity needs Add before SaveChangesAsync.
        dbContext.CaseTransactions.Add(caseTransaction);
      }

      // Notifications go out only after this save completes, and they read the saved entity's id
      // and navigations.
      await dbContext.SaveChangesAsync();

      commandResponse.CaseTransaction = caseTransaction;

      // Each notification task is started without being awaited and collected here, so they run
      // concurrently and are awaited together by Task.WhenAll.
      var tasks = new List<Task>();

      if (command.IsNew)
      {
        NotifyAddEvent(tasks, command, commandResponse);
      }
      else
      {
        NotifyUpdateCaseTransaction(tasks, command, commandResponse);
      }

      // This is sent on both paths, so any successful save sets the owning policy's
      // CalcResultsAreUpToDate to false, with no validation required.
      NotifyPolicyChanged(tasks, command, commandResponse);

      await Task.WhenAll(tasks);

      return commandResponse;
    }

    private void SetCaseTransactionValues(CaseTransactionInformation caseTransactionInformation, CaseTransaction caseTransaction)
    {
      // AutoMapper writes the information fields onto the given instance in place, so a tracked
      // entity keeps its identity and change tracking sees the differences.
      Mapper.Map(caseTransactionInformation, caseTransaction);
    }

    private void NotifyAddEvent(ICollection<Task> tasks, SaveCaseTransactionCommand command, SaveCaseTransactionCommandResponse commandResponse)
    {
      // Portfolio and policy are read through Coverage and Coverage.Policy, so the saved
      // transaction must reach a coverage and its policy; a null Coverage throws here.
      var task = _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
      {
        PortfolioId = commandResponse.CaseTransaction.Coverage.Policy.PortfolioId,
        PolicyId = commandResponse.CaseTransaction.Coverage.PolicyId,
        ConnectionId = command.ConnectionId,
        ActionType = CommandActionType.Normal,
        AdjustmentMessages = new List<ValidationMessage>(),

        EntityAddRemoveType = EntityAddRemoveType.Added,

        Entity = commandResponse.CaseTransaction,
        EntityType = EntityType.CaseTransaction,
        EntityId = commandResponse.CaseTransaction.CaseTransactionId
      });

      tasks.Add(task);
    }

    private void NotifyUpdateCaseTransaction(ICollection<Task> tasks, SaveCaseTransactionCommand command, SaveCaseTransactionCommandResponse commandResponse)
    {
      // This carries the same portfolio, policy and entity id as the add notification, but uses
      // the dedicated update notification type holding the entity itself.
      var task = _mediator.NotifyAsync(new Workflows.CaseTransactions.Notifications.CaseTransactionUpdatedNotification
      {
        PortfolioId = commandResponse.CaseTransaction.Coverage.Policy.PortfolioId,
        ConnectionId = command.ConnectionId,
        EntityId = commandResponse.CaseTransaction.CaseTransactionId,
        PolicyId = commandResponse.CaseTransaction.Coverage.PolicyId,
        CaseTransaction = commandResponse.CaseTransaction
      });

      tasks.Add(task);
    }

    private void NotifyPolicyChanged(ICollection<Task> tasks, SaveCaseTransactionCommand command, SaveCaseTransactionCommandResponse commandResponse)
    {
      var task = _mediator.NotifyAsync(new PolicyFieldChangedNotification
      {
        EntityId = commandResponse.CaseTransaction.Coverage.Policy.PolicyId,
        FieldName = "CalcResultsAreUpToDate",
        FieldValue = false,
        ModelFieldName = "CalcResultsAreUpToDate",
        ConnectionId = command.ConnectionId,
        Policy = commandResponse.CaseTransaction.Coverage.Policy,
        ActionType = CommandActionType.NoValidationRequired
      });

      tasks.Add(task);
    }
  }
}

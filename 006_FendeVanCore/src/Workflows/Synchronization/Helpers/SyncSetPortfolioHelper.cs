/*
 * Writes a portfolio received through synchronization into the Common schema and then copies the
 * result into the Snapshot schema. SetSyncPortfolio chooses between two paths. If a portfolio with
 * the same server id is already stored, the existing row is reused: its policies and related data
 * are deleted from both schemas, and its fields are refreshed from the incoming portfolio.
 * Otherwise a new row is mapped from the incoming portfolio and saved. Both paths finish in
 * SyncPoliciesAndSavePortfolio, which copies each incoming policy under the stored portfolio and
 * persists the portfolio graph from Common to Snapshot. Every outcome is reported through the
 * SyncStatus and Messages of a single response object passed down the call chain.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Requests;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Persistence.Helpers;
using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries;
using log4net;
using Ninject;
using ShortBus;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
  /// <summary>
  /// Registered for dependency injection through the Bind attribute. Each failure path returns a
  /// status on the response and does not rethrow.
  /// </summary>
  [Bind]
  public class SyncSetPortfolioHelper : ISyncSetPortfolioHelper
  {
    /// <summary>
    /// Resolved in the constructor from the kernel binding named "SerializationAutoMapper". It maps
    /// the incoming portfolio on the create path; policy copies use the "PersistenceAutoMapper"
    /// binding instead.
    /// </summary>
    private readonly IAutoMapperConfiguration _autoMapperConfiguration;
    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly IMediator _mediator;
    private readonly IKernel _kernel;
    private readonly IPortfolioPersistence _portfolioPersistence;
    private readonly IPolicySpecificMediatorHelper _policySpecificMediatorHelper;
    private readonly ICurrentInformationService _currentInformationService;
    private readonly IValidationHelper _validationHelper;
    /// <summary>
    /// Log entries from this helper are written under the SyncSetPortfolioCommandHandler logger,
    /// not under a logger for this class.
    /// </summary>
    private readonly ILog _log = LogManager.GetLogger(typeof(SyncSetPortfolioCommandHandler));
    private readonly IFendeVanKernel _fendeVanKernel;
    private readonly ISyncValidatePortfolioHelper _syncValidatePortfolioHelper;

    public SyncSetPortfolioHelper(
      IFendeVanDbContextFactory dbContextFactory,
      IMediator mediator,
      IKernel kernel,
      IPortfolioPersistence portfolioPersistence,
      IPolicySpecificMediatorHelper policySpecificMediatorHelper,
      ICurrentInformationService currentInformationService,
      IValidationHelper validationHelper,
      IFendeVanKernel fendeVanKernel,
      ISyncValidatePortfolioHelper syncValidatePortfolioHelper)
    {
      _dbContextFactory = dbContextFactory;
      _mediator = mediator;
      _kernel = kernel;
      _autoMapperConfiguration = _kernel.Get<IAutoMapperConfiguration>("SerializationAutoMapper");
      _portfolioPersistence = portfolioPersistence;
      _policySpecificMediatorHelper = policySpecificMediatorHelper;
      _currentInformationService = currentInformationService;
      _validationHelper = validationHelper;
      _fendeVanKernel = fendeVanKernel;
      _syncValidatePortfolioHelper = syncValidatePortfolioHelper;
    }

    public async Task<SyncSetPortfolioCommandResponse> SetSyncPortfolio(
      SyncSetPortfolioCommand command)
    {
      SyncSetPortfolioCommandResponse response = new SyncSetPortfolioCommandResponse();
      bool portfolioExists;
      try
      {
        IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);
        int? portfolioServerId = command.Portfolio.PortfolioServerId;
        // This only tests for a match; the full entity is loaded later in SyncExistingPortfolio. A
        // portfolio without a server id never takes the existing path, because the check below
        // also requires HasValue.
        portfolioExists = await dbContext.Portfolios.AnyAsync(c => c.PortfolioServerId == portfolioServerId);

        // Both conditions must hold. For example, server id 42 with a stored match reuses the
        // stored portfolio, while server id 42 with no match, or no server id at all, creates a
        // new one.
        if (portfolioServerId.HasValue && portfolioExists)
        {
          _log.DebugFormat("Server portfolio exists with server portfolioId: {0}",
            portfolioServerId);

          return await SyncExistingPortfolio(dbContext, command, response);
        }
        _log.DebugFormat("Create new portfolio with server portfolioId: {0}", portfolioServerId);

        return await SyncNewPortfolio(dbContext, command, response);
      }
      catch (AgentException)
      {
        response.SyncStatus = SynchronizationStatus.AgentError;
        return response;
      }
      catch (Exception exception)
      {
        _log.Error(
          string.Format("An unhandled exception has occurred while importing portfolioId: {0}",
            command.Portfolio.PortfolioId), exception);
        response.Messages.Add(new Message("SyncSetCase", MessageSeverity.Error,
          "Synchronization_TechnicalError"));
        response.SyncStatus = SynchronizationStatus.TechnicalError;
      }
      return response;
    }

    /// <summary>
    /// Builds a new Portfolio entity from the command, links it to the agent found by code, and
    /// rejects it if validation fails. Otherwise it saves the row and then copies the policies into
    /// it.
    /// </summary>
    private async Task<SyncSetPortfolioCommandResponse> SyncNewPortfolio(
      IFendeVanDbContext dbContext, SyncSetPortfolioCommand command,
      SyncSetPortfolioCommandResponse response)
    {
      // map new portfolioEntity
      IMapper mapper = _autoMapperConfiguration.GetMappingEngine();
      Portfolio sourcePortfolioEntity = command.Portfolio;
      Portfolio destPortfolioEntity = mapper.Map<Portfolio>(command.Portfolio);

      // resolve agent relationship
      var agentQueryResponse =
        await _mediator.RequestThrowAsync(new AgentQuery {AgentCode = sourcePortfolioEntity.Agent.Code});
      // The agent id comes from the local agent lookup by code, not from the mapped source data.
      destPortfolioEntity.AgentId = agentQueryResponse.Agent.AgentId;

      _log.Debug("Verify if description already exists for a different portfolio.");
      // Any error from the "PortfolioSave" validation is reported as a duplicate name. The ids
      // returned here are the unsaved mapped values.
      if (await HasDuplicateDescription(destPortfolioEntity))
      {
        _log.Error("Policy name " + destPortfolioEntity.Name + " is duplicate");
        response.PortfolioId = destPortfolioEntity.PortfolioId;
        response.PortfolioServerId = destPortfolioEntity.PortfolioServerId;
        response.Messages.Add(new Message("SyncSetCase", MessageSeverity.Exception,
          "Synchronization_DuplicatePortfolioName"));
        response.SyncStatus = SynchronizationStatus.DuplicatePortfolioName;

        return response;
      }

      // create portfolio container
      dbContext.Portfolios.Add(destPortfolioEntity);
      // The first save stores the row, so PortfolioId holds the stored key before the server id is
      // derived from it and before policies reference it as their parent.
      await dbContext.SaveChangesAsync(true);

      // In desktop mode the server id mapped from the command is kept. Otherwise a second save is
      // needed to store the copied id.
      if (!_currentInformationService.IsDesktopMode)
      {
        // on the server the portfolio id is used as server id
        destPortfolioEntity.PortfolioServerId = destPortfolioEntity.PortfolioId;
        await dbContext.SaveChangesAsync(true);
      }

      return await SyncPoliciesAndSavePortfolio(sourcePortfolioEntity, destPortfolioEntity,
        response);
    }

    /// <summary>
    /// Refreshes an already stored portfolio. It checks the new name, asks the validation helper
    /// whether the portfolio may be synchronized, and resolves the agent. Only after all these
    /// checks pass does it delete the stored policies and related data and overwrite the portfolio
    /// fields.
    /// </summary>
    private async Task<SyncSetPortfolioCommandResponse> SyncExistingPortfolio(
      IFendeVanDbContext dbContext, SyncSetPortfolioCommand command,
      SyncSetPortfolioCommandResponse response)
    {
      Portfolio sourcePortfolioEntity = command.Portfolio;
      // Agent is included because its Code is read for the sync validation below.
      Portfolio destPortfolioEntity =
        await
          dbContext.Portfolios.Where(
              p => p.PortfolioServerId == command.Portfolio.PortfolioServerId)
            .Include(p => p.Agent)
            .FirstOrDefaultAsync();
      // This can happen even though SetSyncPortfolio found a match, for example if the row was
      // removed between the two queries.
      if (destPortfolioEntity == null)
      {
        _log.ErrorFormat("No portfolio entity found in command with server portfolioId: {0}",
          sourcePortfolioEntity.PortfolioServerId);
        response.Messages.Add(new Message("SyncSetCase", MessageSeverity.Error,
          "Synchronization_TechnicalError"));
        response.SyncStatus = SynchronizationStatus.TechnicalError;
        return response;
      }

      // apply new name
      destPortfolioEntity.Name = sourcePortfolioEntity.Name;

      _log.Debug("Verify if description already exists for a different portfolio.");
      if (await HasDuplicateDescription(destPortfolioEntity))
      {
        _log.Error("Policy name " + destPortfolioEntity.Name + " is duplicate");
        response.PortfolioId = destPortfolioEntity.PortfolioId;
        response.PortfolioServerId = destPortfolioEntity.PortfolioServerId;
        response.Messages.Add(new Message("SyncSetCase", MessageSeverity.Exception,
          "Synchronization_DuplicatePortfolioName"));
        response.SyncStatus = SynchronizationStatus.DuplicatePortfolioName;

        return response;
      }

      // check if portfolio can be synced
      _log.DebugFormat("Verify if server portfolioId {0} can be synchronized.",
        sourcePortfolioEntity.PortfolioServerId);
      SyncValidatePortfolioCommandResponse validatePortfolioResponse =
        await
          _syncValidatePortfolioHelper.ValidatePortfolio(
            new SyncValidatePortfolioCommand
            {
              PortfolioServerId = destPortfolioEntity.PortfolioServerId,
              AgentCode = destPortfolioEntity.Agent.Code
            });
      // Any status other than Valid is passed straight back, and no message is added.
      if (validatePortfolioResponse.SyncStatus != SynchronizationStatus.Valid)
      {
        response.SyncStatus = validatePortfolioResponse.SyncStatus;
        return response;
      }
      _log.DebugFormat("Server portfolioId {0} can be synchronized.",
        sourcePortfolioEntity.PortfolioServerId);

      // Unlike the create path, this lookup does not throw. A failed result is logged and reported
      // as a technical error before anything is deleted.
      Response<AgentQueryResponse> agentQueryResponse =
        await _mediator.RequestAsync(new AgentQuery {AgentCode = sourcePortfolioEntity.Agent.Code});
      if (agentQueryResponse.HasException())
      {
        _log.Error(
          string.Format(
            "An unhandled exception has occurred while AgentQuery for agentCode: {0} and portfolioId: {1}",
            sourcePortfolioEntity.Agent.Code, sourcePortfolioEntity.PortfolioServerId),
          agentQueryResponse.Exception);
        response.Messages.Add(new Message("SyncSetCase", MessageSeverity.Error,
          "Synchronization_TechnicalError"));
        response.SyncStatus = SynchronizationStatus.TechnicalError;
        return response;
      }

      // Deletion happens only after validation and the agent lookup have succeeded. A failure here
      // can leave some data already removed, because the deletes are not undone.
      bool postActionsSuccess = await DeletePortfolio(dbContext, destPortfolioEntity.PortfolioId);
      if (!postActionsSuccess)
      {
        _log.Error(string.Format("An error has occurred while deleting server portfolioId: {0}",
          sourcePortfolioEntity.PortfolioServerId));
        response.Messages.Add(new Message("SyncSetCase", MessageSeverity.Error,
          "Synchronization_TechnicalError"));
        response.SyncStatus = SynchronizationStatus.TechnicalError;
        return response;
      }
      _log.DebugFormat("Server portfolioId {0} deleted.", sourcePortfolioEntity.PortfolioServerId);

      // The business card link is cleared, and the remaining fields are overwritten from the
      // incoming portfolio. PortfolioId and PortfolioServerId stay the same, so the stored row
      // keeps its identity.
      destPortfolioEntity.BusinessCard = null;
      destPortfolioEntity.BusinessCardId = null;
      destPortfolioEntity.AgentId = agentQueryResponse.Data.Agent.AgentId;
      destPortfolioEntity.IssueStateCode = sourcePortfolioEntity.IssueStateCode;

      destPortfolioEntity.Status = sourcePortfolioEntity.Status;
      destPortfolioEntity.CreationMode = sourcePortfolioEntity.CreationMode;
      destPortfolioEntity.SynchronizationDate = sourcePortfolioEntity.SynchronizationDate;
      destPortfolioEntity.CreatedDate = sourcePortfolioEntity.CreatedDate;
      destPortfolioEntity.ModifiedDate = sourcePortfolioEntity.ModifiedDate;

      // Saves the refreshed fields before the policies are copied under this PortfolioId.
      await dbContext.SaveChangesAsync(true);

      return await SyncPoliciesAndSavePortfolio(sourcePortfolioEntity, destPortfolioEntity,
        response);
    }

    /// <summary>
    /// Copies every incoming policy under the stored portfolio, then persists the portfolio from
    /// Common into Snapshot. It stops at the first failure, and policies copied before that failure
    /// remain in Common.
    /// </summary>
    private async Task<SyncSetPortfolioCommandResponse> SyncPoliciesAndSavePortfolio(
      Portfolio sourcePortfolioEntity, Portfolio destPortfolioEntity,
      SyncSetPortfolioCommandResponse response)
    {
      // create policyEntities
      foreach (Policy sourcePolicyEntity in sourcePortfolioEntity.Policies.ToList())
      {
        // clear the portfolio relation of policy so policyid will get applied as parent
        sourcePolicyEntity.Portfolio = null;
        // Resetting the id to 0 together with the navigation lets the copy use ParentPortfolioId
        // instead of the source portfolio key.
        sourcePolicyEntity.PortfolioId = 0;
        // clear the participant portfolio relation 
        foreach (Insured insured in sourcePolicyEntity.Insureds)
        {
          // Participants of insureds carry their own portfolio link, which is cleared for the same
          // reason.
          insured.Participant.PortfolioId = 0;
          insured.Participant.Portfolio = null;
        }

        // The copy helper is chosen per policy from its product group and product code.
        // PreserveDates keeps the incoming dates instead of stamping new ones.
        CopyPolicyResult copyPolicyResult =
          await
            _fendeVanKernel.Get<ICopyPolicyHelper>((int)sourcePolicyEntity.PolicyProductGroupCode, sourcePolicyEntity.PolicyProductCode).Copy(
              new CopyPolicyInformation
              {
                MappingEngine =
                  _kernel.Get<IAutoMapperConfiguration>("PersistenceAutoMapper")
                    .GetMappingEngine(),
                ParentPortfolioId = destPortfolioEntity.PortfolioId,
                Policy = sourcePolicyEntity,
                DestinationSchema = SchemaName.Common,
                PreserveDates = true
              });
        if (!copyPolicyResult.Success)
        {
          _log.Error(string.Format("An exception has occurred while creating policyId: {0}",
            sourcePolicyEntity.PolicyId));
          response.Messages.Add(new Message("SyncSetCase", MessageSeverity.Error,
            "Synchronization_TechnicalError"));
          response.SyncStatus = SynchronizationStatus.TechnicalError;
          return response;
        }
      }

      // persist portfolio graph into the saved copies (Snapshot), where the case list, the
      // download and the sync date read the synchronised case (Operation was the working copy)
      if (
        (await _portfolioPersistence.PersistPortfolio(new PersistPortfolioRequest
        {
          PortfolioId = destPortfolioEntity.PortfolioId,
          CaseName = destPortfolioEntity.Name,
          ForceSameCaseName = true,
          SourceSchema = SchemaName.Common,
          DestinationSchema = SchemaName.Snapshot,
          IsSyncCase = true
        })).ValidationMessages.HasErrors())
      {
        _log.ErrorFormat("An unhandled exception has occurred while saving of portfolioId: {0}",
          destPortfolioEntity.PortfolioId);
        response.Messages.Add(new Message("SyncSetCase", MessageSeverity.Error,
          "Synchronization_TechnicalError"));
        response.SyncStatus = SynchronizationStatus.TechnicalError;
        return response;
      }

      // The ids are returned only on success. On the server path PortfolioServerId equals
      // PortfolioId here.
      response.PortfolioId = destPortfolioEntity.PortfolioId;
      response.PortfolioServerId = destPortfolioEntity.PortfolioServerId;
      response.SyncStatus = SynchronizationStatus.Success;

      return response;
    }

    /// <summary>
    /// Removes policies from Common first and then from Snapshot, and then removes related entities
    /// from both. Both policy deletions run even if the first fails. Related entities are deleted
    /// only if both policy deletions succeeded, and both related-entity deletions run before their
    /// results are combined.
    /// </summary>
    private async Task<bool> DeletePortfolio(IFendeVanDbContext dbContext, int portfolioId)
    {
      // The Snapshot context comes from the factory and does not reuse the Common context passed
      // in.
      ISnapshotDbContext snapshotDbContext = _dbContextFactory.Get<ISnapshotDbContext>();

      bool deleteCommonPolicies = await DeletePolicies(dbContext, portfolioId);
      bool deleteSnapshotPolicies = await DeletePolicies(snapshotDbContext, portfolioId);

      if (!deleteCommonPolicies || !deleteSnapshotPolicies)
      {
        return false;
      }

      bool deleteCommonPortfolioRelatedEntites =
        await DeletePortfolioRelatedEntites(dbContext, portfolioId);
      bool deleteSnapshotPortfolioRelatedEntites =
        await DeletePortfolioRelatedEntites(snapshotDbContext, portfolioId);

      return deleteCommonPortfolioRelatedEntites && deleteSnapshotPortfolioRelatedEntites;
    }

    private async Task<bool> DeletePortfolioRelatedEntites(IFendeVanDbContext dbContext,
      int portfolioId)
    {
      Response<DeletePortfolioRelatedEntitesCommandResponse> response =
        await
          _mediator.RequestAsync(new DeletePortfolioRelatedEntitesCommand
          {
            PortfolioId = portfolioId,
            SourceDbContext = dbContext
          });

      // The result counts as success only when the mediator reports no error and the handler
      // itself reports Success.
      return !response.HasError() && response.Data.Success;
    }

    private async Task<bool> DeletePolicies(IFendeVanDbContext dbContext, int portfolioId)
    {
      _log.DebugFormat("Deleting policies for portfolioId : {0}", portfolioId);
      // Only the id and product codes are loaded, which is enough to pick the product-specific
      // mediator for each policy. A portfolio with no policies returns true without any requests.
      var policies = await dbContext.Policies.Where(p => p.PortfolioId == portfolioId).Select(p => new {p.PolicyId, p.PolicyProductCode, p.PolicyProductGroupCode}).ToListAsync();

      foreach (var policy in policies)
      {
        _log.DebugFormat("Deleting policyId : {0}", policy.PolicyId);
        Response<DeletePolicyCommandResponse> deletePolicyResponseCommon =
          await
            _policySpecificMediatorHelper.GetInstance(
              policy.PolicyProductGroupCode, policy.PolicyProductCode)
              .RequestAsync(new DeletePolicyCommand
              {
                PolicyId = policy.PolicyId,
                SourceDbContext = dbContext
              });
        // The first failed deletion stops the loop, so the remaining policies of that portfolio
        // are left in place.
        if (!deletePolicyResponseCommon.Data.Success)
        {
          _log.Error(string.Format("An error has occurred while deleting policyId: {0}",
            policy.PolicyId));
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Runs the "PortfolioSave" rule set for EntityType.Case. Any validation error at all is
    /// returned as true, not only a name clash.
    /// </summary>
    private async Task<bool> HasDuplicateDescription(Portfolio portfolioEntity)
    {
      return
        (await _validationHelper.ValidateEntityAsync(portfolioEntity, EntityType.Case, "PortfolioSave")).HasErrors();
    }
  }
}

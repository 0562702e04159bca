/*
 * Saves a portfolio from one schema into another, either as a full copy when a case is being
 * opened or as a validated save. HandleAsync rejects equal source and destination schemas, then
 * sends the command to OpenCase or SaveCase. Any exception from either path is logged and turned
 * into an invalid response carrying a generic SaveError message. SaveCase validates the proposed
 * name against the source copy before persisting. It sends a saved notification only when the
 * command carries a ConnectionId.
 */
using System;
using System.Data.Entity;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Requests;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Core.Workflows.Portfolios.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;

using FendeVan.Core.Engines.Validation.Extensions;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    /// <summary>
    /// Handles SavePortfolioCommand through ShortBus; its collaborators are all injected except the
    /// logger.
    /// </summary>
    public class SavePortfolioWithPersistenceEngineCommandHandler : ShortBus.IAsyncRequestHandler<SavePortfolioCommand, SavePortfolioCommandResponse>
    {
        /// <summary>
        /// Used only in HandleAsync's catch block to record failures from either save path.
        /// </summary>
        private readonly ILog _log = LogManager.GetCurrentClassLogger();
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly IValidationHelper _validationHelper;
        private readonly IPortfolioHelper _portfolioHelper;
        private readonly IPortfolioPersistence _portfolioPersistence;
        private readonly ShortBus.IMediator _mediator;

        public SavePortfolioWithPersistenceEngineCommandHandler(
            ShortBus.IMediator mediator,
            ICurrentInformationService currentInformationService,
            IPortfolioHelper portfolioHelper,
            IPortfolioPersistence portfolioPersistence,
            IAgentQueryHelper agentQueryHelper,
            IValidationHelper validationHelper)
        {
            _currentInformationService = currentInformationService;
            _agentQueryHelper = agentQueryHelper;
            _validationHelper = validationHelper;
            _portfolioHelper = portfolioHelper;
            _portfolioPersistence = portfolioPersistence;
            _mediator = mediator;
        }

        [Logging]
        [UsageMetric(UsageMetricType.CaseSave)]
        public virtual async Task<SavePortfolioCommandResponse> HandleAsync(SavePortfolioCommand command)
        {
            // Source and Destination must be different
            if (command.SourceSchema == command.DestinationSchema)
            {
                // This check runs before the try block, so this exception reaches the caller
                // instead of becoming a SaveError response.
                throw new Exception($"Cannot save portfolio from schema {command.SourceSchema} to schema {command.DestinationSchema}");
            }

            // This response is returned only when an exception is caught; both success paths build
            // their own response.
            var commandResponse = new SavePortfolioCommandResponse
            {
                PortfolioId = command.PortfolioId,
                IsValid = true
            };
            try
            {
                // Opening a case skips name validation and the saved notification; only SaveCase
                // does both.
                var caseResult = command.OpeningCase ? await OpenCase(command) : await SaveCase(command);
                return caseResult;
            }
            catch (Exception ex)
            {
                // The log text differs by path, but the message added to the response is the same
                // for both.
                _log.Error(command.OpeningCase ? "Error saving the case during OpenPortfolio:" : "Error saving the portfolio:", ex);
                commandResponse.Messages.Add(new Message("SavePortfolio", MessageSeverity.Error, "SaveError"));
                commandResponse.IsValid = false;
            }
            return commandResponse;
        }

        /// <summary>
        /// Persists a full copy with IsSyncCase false and passes on the persistence layer's
        /// validation messages. IsValid keeps the true value from the initializer, so any errors
        /// reach the caller only through ValidationMessages.
        /// </summary>
        private async Task<SavePortfolioCommandResponse> OpenCase(SavePortfolioCommand command)
        {
            var commandResponse = new SavePortfolioCommandResponse
            {
                PortfolioId = command.PortfolioId,
                IsValid = true
            };
            // Save the case
            var casePersistenceResponse = await _portfolioPersistence.PersistPortfolio(
                new PersistPortfolioRequest
                {
                    PortfolioId = command.PortfolioId,
                    CaseName = command.CaseName,
                    ForceSameCaseName = command.ForceSameCaseName,
                    SourceSchema = command.SourceSchema,
                    DestinationSchema = command.DestinationSchema,
                    // While OPENING the case, we want to get the full copy and not just a sync of the case
                    IsSyncCase = false
                });

            // Pass on the validation messages
            commandResponse.ValidationMessages.AddRange(casePersistenceResponse.ValidationMessages);

            return commandResponse;
        }

        /// <summary>
        /// Validates, persists, then may notify, in that order. A validation failure returns before
        /// anything is persisted.
        /// </summary>
        private async Task<SavePortfolioCommandResponse> SaveCase(SavePortfolioCommand command)
        {
            var commandResponse = new SavePortfolioCommandResponse
            {
                PortfolioId = command.PortfolioId,
                IsValid = true
            };
            // Update portfolio name to validate
            var sourceDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(command.SourceSchema);
            // The entity comes from the source schema's context, so validation sees the stored
            // portfolio with only its name swapped.
            Portfolio validationCase = await sourceDbContext.Portfolios.FirstOrDefaultAsync(c => c.PortfolioId == command.PortfolioId);
            var initialCaseDescription = validationCase.Name;
            if (!command.ForceSameCaseName)
            {
                // When ForceSameCaseName is set, the stored name is validated unchanged. Otherwise
                // the requested CaseName is placed on the entity so the CaseSave rules check the
                // name that will be saved.
                validationCase.Name = command.CaseName;
            }
            // Validate case
            var validationMessages = await _validationHelper.ValidateEntityAsync(validationCase, EntityType.Case, "CaseSave");
            if (validationMessages.HasErrors())
            {
                // Puts the original name back on the loaded entity, so the rejected name does not
                // stay on it after validation fails.
                validationCase.Name = initialCaseDescription;
                commandResponse.IsValid = false;
                commandResponse.ValidationMessages = validationMessages;
                return commandResponse;
            }

            // Save the case
            var casePersistenceResponse = await _portfolioPersistence.PersistPortfolio(
                new PersistPortfolioRequest
                {
                    PortfolioId = command.PortfolioId,
                    CaseName = command.CaseName,
                    ForceSameCaseName = command.ForceSameCaseName,
                    SourceSchema = command.SourceSchema,
                    DestinationSchema = command.DestinationSchema,
                    IsSyncCase = false
                });

            // Checking whether validation is valid
            if (casePersistenceResponse.ValidationMessages.HasErrors())
            {
                // IsValid is not changed here, so the persistence errors are reported only in
                // ValidationMessages.
                commandResponse.ValidationMessages.AddRange(casePersistenceResponse.ValidationMessages);
                return commandResponse;
            }
            
            // If the user clicked the manual Save button we want them to see a notification that the case was saved.
            // If they are switching from a case to a another case automatically the save happens but we don't
            // need to display a popup.
            if (command.ConnectionId == null) return commandResponse;
            // Send notification
            var agent = await _currentInformationService.GetCurrentAgent();
            // Looks up the owner recorded on the persisted source portfolio rather than the
            // current agent. Those two ids are then compared to set IsOwner.
            var agentQueryReponse = await _agentQueryHelper.AgentFromIdAsync(casePersistenceResponse.SourcePortfolio.AgentId);
            // IsOwner is true only when the current agent's id equals the source portfolio's
            // AgentId. OwnerName joins the owner's first and last names with a single space.
            await _mediator.NotifyAsync(
                new PortfolioSavedNotification
                {
                    PortfolioId = command.PortfolioId,
                    SaveAs = false,
                    ConnectionId = command.ConnectionId,
                    IsHomeOffice = command.IsHomeOffice,
                    IsOwner = agent.AgentId == casePersistenceResponse.SourcePortfolio.AgentId,
                    OwnerName = $"{agentQueryReponse.AgentFirstName} {agentQueryReponse.AgentLastName}"
                });
            // Return
            return commandResponse;
        }
    }
}

/*
 * Defines the save request, its response, and the handler that copies a portfolio from a source
 * schema to a different destination schema. The handler rejects equal schemas outright, then takes
 * the open path or the save path depending on OpeningCase. Both paths hand the work to the
 * portfolio persistence service. The save path first sets and validates the case name, and
 * afterwards publishes a saved notification when a connection id is given. Any exception inside
 * either path is logged to two loggers and returned as a SaveError message with IsValid false.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Requests;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Core.Workflows.Portfolios.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using MethodBase = System.Reflection.MethodBase;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    /// <summary>
    /// OpeningCase picks the open path, and ForceSameCaseName keeps the stored name. A null
    /// ValidateCase counts as true, and a null ConnectionId suppresses the notification.
    /// </summary>
    public class SavePortfolioCommand : IAsyncRequest<SavePortfolioCommandResponse>
    {
        public int AgentId { get; set; }

        public int PortfolioId { get; set; }

        public string CaseName { get; set; }

        public bool OpeningCase { get; set; }

        public bool ForceSameCaseName { get; set; }

        public SchemaName SourceSchema { get; set; }

        public SchemaName DestinationSchema { get; set; }

        public string ConnectionId { get; set; }

        public bool IsHomeOffice { get; set; }

        public bool? ValidateCase { get; set; }
    }

    /// <summary>
    /// IsValid begins true and turns false on name validation failure or an exception. PortfolioId
    /// echoes the request.
    /// </summary>
    public class SavePortfolioCommandResponse : CommandResponseWithValidation
    {
        public int PortfolioId { get; set; }
        public bool IsValid { get; set; }
    }

    [Bind]
    public class SavePortfolioCommandHandler : IAsyncRequestHandler<SavePortfolioCommand, SavePortfolioCommandResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly IValidationHelper _validationHelper;
        private readonly IPortfolioHelper _portfolioHelper;
        private readonly IPortfolioPersistence _portfolioPersistence;
        private readonly IMediator _mediator;
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Errors are written both to the class logger and to this named persistence logger.
        /// </summary>
        private readonly ILog _persistenceLog = LogManager.GetLogger("PortfolioPersistence");

        public SavePortfolioCommandHandler(
            IMediator mediator,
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

        [UsageMetric(UsageMetricType.CaseSave)]
        [Logging]
        public async virtual Task<SavePortfolioCommandResponse> HandleAsync(SavePortfolioCommand command)
        {
            // Checked before the try block, so this exception reaches the caller instead of
            // becoming a SaveError message. For example, Apos to Apos throws, while Apos to
            // Snapshot proceeds.
            if (command.SourceSchema == command.DestinationSchema)
            {
                throw new Exception($"Cannot save portfolio from schema {command.SourceSchema} to schema {command.DestinationSchema}");
            }
            var commandResponse = new SavePortfolioCommandResponse
            {
                PortfolioId = command.PortfolioId,
                IsValid = true
            };

            try
            {
                // Returns the chosen path's own response; the one built above is only used after
                // an exception.
                return command.OpeningCase ? await OpenCase(command) : await SaveCase(command);
            }
            catch (Exception e)
            {
                _persistenceLog.Error($"Error for portfolioId : {command.PortfolioId}, on {(command.OpeningCase ? "open call" : "save call")}",e);
                _log.Error($"Error for portfolioId : {command.PortfolioId}, on {(command.OpeningCase ? "open call" : "save call")}",e);
                commandResponse.Messages.Add(new Message("SavePortfolio", MessageSeverity.Error,
                    "SaveError"));
                commandResponse.IsValid = false;
            }

            return commandResponse;
        }



        /// <summary>
        /// Open path: no name validation and no notification. Validation messages from persistence
        /// are passed on, but IsValid stays true even when they hold errors.
        /// </summary>
        private async Task<SavePortfolioCommandResponse> OpenCase(SavePortfolioCommand command)
        {
            var commandResponse = new SavePortfolioCommandResponse
            {
                PortfolioId = command.PortfolioId,
                IsValid = true
            };

            // CaseName is forwarded as given. OpenPortfolioCommandHandler does not set it, so it
            // is null on that route.
            var persistPortfolioResponse = await _portfolioPersistence.PersistPortfolio(
                new PersistPortfolioRequest
                {
                    PortfolioId = command.PortfolioId,
                    CaseName = command.CaseName,
                    ForceSameCaseName = command.ForceSameCaseName,
                    SourceSchema = command.SourceSchema,
                    DestinationSchema = command.DestinationSchema,
                    IsSyncCase = false
                });

            commandResponse.ValidationMessages.AddRange(persistPortfolioResponse.ValidationMessages);

            return commandResponse;
        }

        private async Task<SavePortfolioCommandResponse> SaveCase(SavePortfolioCommand command)
        {
            var commandResponse = new SavePortfolioCommandResponse
            {
                PortfolioId = command.PortfolioId,
                IsValid = true
            };

            // The entity is loaded from the source schema so that the name is checked on the
            // portfolio about to be persisted.
            var dbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(command.SourceSchema);
            var validatePortfolioEntity = await dbContext.Portfolios.FirstOrDefaultAsync(c => c.PortfolioId == command.PortfolioId);
            // Kept so that a rejected name can be put back on the tracked entity.
            var initialPortfolioDescription = validatePortfolioEntity.Name;
            if (!command.ForceSameCaseName)
            {
                validatePortfolioEntity.Name = command.CaseName;
            }

            // Validation runs unless ValidateCase is explicitly false.
            if (command.ValidateCase == null || command.ValidateCase.Value)
            {
                var validationMessages =
                    await _validationHelper.ValidateEntityAsync(validatePortfolioEntity, EntityType.Case, "PortfolioSave");
                if (validationMessages.HasErrors())
                {
                    // Restoring the old name keeps the rejected one off the entity, which stays
                    // tracked by the context.
                    validatePortfolioEntity.Name = initialPortfolioDescription;
                    commandResponse.IsValid = false;
                    // Replaces the response's message list rather than appending to it.
                    commandResponse.ValidationMessages = validationMessages;
                    return commandResponse;
                }
            }

            // Persistence receives CaseName and ForceSameCaseName itself, alongside the name
            // already set on the loaded entity.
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

            // Persistence errors are copied to the response, but IsValid is left true, so callers
            // must read the messages to see them.
            if (casePersistenceResponse.ValidationMessages.HasErrors())
            {
                commandResponse.ValidationMessages.AddRange(casePersistenceResponse.ValidationMessages);
                return commandResponse;
            }

            // Without a connection id, the save finishes with no notification.
            if (command.ConnectionId == null)
            {
                return commandResponse;
            }

            // IsOwner compares the current agent with the agent id returned by persistence, and
            // that agent's names form OwnerName.
            var agent = await _currentInformationService.GetCurrentAgent();
            var casePersistenceAgent = await _agentQueryHelper.AgentFromIdAsync(casePersistenceResponse.AgentId);

            await _mediator.NotifyAsync(new PortfolioSavedNotification
            {
                PortfolioId = command.PortfolioId,
                SaveAs = false,
                ConnectionId = command.ConnectionId,
                IsHomeOffice = command.IsHomeOffice,
                IsOwner = agent.AgentId == casePersistenceResponse.AgentId,
                OwnerName = $"{casePersistenceAgent.AgentFirstName} {casePersistenceAgent.AgentLastName}"
            });
            return commandResponse;
        }
    }
}

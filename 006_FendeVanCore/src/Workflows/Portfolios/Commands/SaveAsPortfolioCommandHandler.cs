/*
 * Saves a copy of a portfolio under a new name. The proposed name is first checked against the
 * PortfolioSaveAs rules. The portfolio is then copied within the Apos schema using the persistence
 * mapping engine, and the copy is saved to the Snapshot schema through the mediator. Validation
 * errors and a failed copy both return IsValid false, the latter with no message. On success the
 * response carries the copy's id and the save's messages, and a saved notification is published.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation.Results;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Persistence.Helpers;
using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using FendeVan.Core.Workflows.Portfolios.Notifications;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Bind]
    public class SaveAsPortfolioCommandHandler : IAsyncRequestHandler<SaveAsPortfolioCommand, SavePortfolioCommandResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IValidationResultHelper _validationResultHelper;
        private readonly IAutoMapperConfiguration _autoMapperConfiguration;
        private readonly IFendeVanKernel _fendeVanKernel;

        public SaveAsPortfolioCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            ICurrentInformationService currentInformationService,
            IValidationResultHelper validationResultHelper,
            IFendeVanKernel fendeVanKernel)
        {
            _currentInformationService = currentInformationService;
            _validationResultHelper = validationResultHelper;
            // Resolved through a named binding so the copy uses the persistence mapping
            // configuration.
            _autoMapperConfiguration = fendeVanKernel.Get<IAutoMapperConfiguration>("PersistenceAutoMapper");
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        [UsageMetric(UsageMetricType.CaseSave)]
        public virtual async Task<SavePortfolioCommandResponse> HandleAsync(SaveAsPortfolioCommand command)
        {
            var sourceDbContext = _dbContextFactory.Get<ICommonDbContext>();
            // Starts with the source id, which is replaced by the copy's id once the copy exists.
            var commandResponse = new SavePortfolioCommandResponse { PortfolioId = command.PortfolioId, IsValid = true };

            var validationEngineErrors = await ValidatePortfolio(command.PortfolioId, command.CaseName);
            if (validationEngineErrors.Any())
            {
                commandResponse.IsValid = false;
                commandResponse.ValidationMessages.AddRange(_validationResultHelper.ConvertToValidationMessages(validationEngineErrors));
                return commandResponse;
            }

            // Source and destination are both Apos, so the copy is a new portfolio in the working
            // schema. This goes to the copy helper, not to the save handler that refuses equal
            // schemas.
            var copyPortfolioResult = await _fendeVanKernel.Get<ICopyPortfolioHelper>().Copy(new CopyPortfolioInformation
            {
                MappingEngine = _autoMapperConfiguration.GetMappingEngine(),
                AgentId = command.AgentId,
                PortfolioId = command.PortfolioId,
                PortfolioName = command.CaseName,
                SourceSchema = SchemaName.Apos,
                DestinationSchema = SchemaName.Apos
            });

            if (!copyPortfolioResult.Success)
            {
                commandResponse.IsValid = false;
                return commandResponse;
            }

            // Agent is included because the notification builds the owner's name from it.
            Models.Portfolio newPortfolioEntity = await sourceDbContext.Portfolios.Where(p => p.PortfolioId == copyPortfolioResult.PortfolioId).Include(p => p.Agent).FirstOrDefaultAsync();
            // Outside desktop mode, the copy's server id is set to its own new id and saved at
            // once.
            if (!_currentInformationService.IsDesktopMode)
            {
                newPortfolioEntity.PortfolioServerId = newPortfolioEntity.PortfolioId;
                await sourceDbContext.SaveChangesAsync(false);
            }

            commandResponse.PortfolioId = newPortfolioEntity.PortfolioId;

            // RequestThrowAsync is used here, so a failing save throws rather than returning an
            // error. The copy is saved as the save does: into the saved copies (Snapshot).
            var response = await _mediator.RequestThrowAsync(new SavePortfolioCommand
            {
                AgentId = newPortfolioEntity.AgentId,
                PortfolioId = newPortfolioEntity.PortfolioId,
                CaseName = newPortfolioEntity.Name,
                DestinationSchema = SchemaName.Snapshot,
                SourceSchema = SchemaName.Apos
            });

            commandResponse.Messages.AddRange(response.Messages);

            var agentInformation = await _currentInformationService.GetCurrentAgent();

            // The notification carries the source portfolio id from the command, while ownership
            // and owner name come from the copy. IsOwner compares the copy's agent with the
            // current agent.
            await _mediator.NotifyAsync(new PortfolioSavedNotification
            {
                PortfolioId = command.PortfolioId,
                SaveAs = true,
                ConnectionId = command.ConnectionId,
                IsHomeOffice = command.IsHomeOffice,
                IsOwner = agentInformation.AgentId == newPortfolioEntity.AgentId,
                OwnerName = $"{newPortfolioEntity.Agent.FirstName} {newPortfolioEntity.Agent.LastName}"
            });

            return commandResponse;
        }

        /// <summary>
        /// Checks the proposed name against the PortfolioSaveAs rules by assigning it to the source
        /// portfolio entity loaded from the common context. The entity is validated but not saved
        /// here. Only failures returned by the error helper are passed back, and an empty list lets
        /// the save-as continue.
        /// </summary>
        private async Task<List<ValidationFailure>> ValidatePortfolio(int portfolioId, string description)
        {
            var portfolio = await _dbContextFactory
                .Get<ICommonDbContext>()
                .Portfolios.FirstOrDefaultAsync(c => c.PortfolioId == portfolioId);

            portfolio.Name = description;

            var validationEngineResults = portfolio.ValidateEntityAsync("PortfolioSaveAs");

            return await _validationResultHelper.GetValidationErrorsAsync(validationEngineResults);
        }
    }
}

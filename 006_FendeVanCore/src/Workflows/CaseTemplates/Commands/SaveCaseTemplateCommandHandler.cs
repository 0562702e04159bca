/*
 * Saves a policy as a case template by validating the template name and short description, copying
 * the portfolio and policy, recording the template details through the mediator, and finally
 * sending a command to remove case authority for the portfolio. Copying uses two context factories
 * and a persistence engine, and a participant helper duplicates participants after each policy
 * copy. When the portfolio id already exists in the default context, a Work-schema portfolio and
 * policy copy are made first, and the command's ids are rewritten so that every later step uses
 * them.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.CaseAuthorities.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;
using FendeVan.Shared.Engines.Persistence.Interfaces;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    [Bind]
    public class SaveCaseTemplateCommandHandler : IAsyncRequestHandler<SaveCaseTemplateCommand, SaveCaseTemplateCommandResponse>
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IMediator _mediator;
        private readonly IValidationHelper _validationHelper;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly IPersistenceEngineDbContextFactory _persistenceEngineDbContextFactory;
        private readonly IPersistenceEngine _persistenceEngine;
        private readonly IDuplicateParticipantHelper _duplicateParticipantHelper;

        public SaveCaseTemplateCommandHandler
        (
            IMediator mediator,
            IValidationHelper validationHelper,
            IFendeVanDbContextFactory fendeVanDbContextFactory,
            IPersistenceEngineDbContextFactory persistenceEngineDbContextFactory,
            IPersistenceEngine persistenceEngine,
            IDuplicateParticipantHelper duplicateParticipantHelper
        )
        {
            _mediator = mediator;
            _validationHelper = validationHelper;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _persistenceEngineDbContextFactory = persistenceEngineDbContextFactory;
            _persistenceEngine = persistenceEngine;
            _duplicateParticipantHelper = duplicateParticipantHelper;
        }

        /// <summary>
        /// The result carries validation messages, the copy-failure message or the template's
        /// messages; PortfolioTemplateId and PortfolioId are set only when every stage succeeds.
        /// </summary>
        public async Task<SaveCaseTemplateCommandResponse> HandleAsync(SaveCaseTemplateCommand command)
        {
            var response = new SaveCaseTemplateCommandResponse();
            // Only the name and short description are validated; the long description and
            // visibility pass through unchecked.
            var templateContentForValidation = new TemplateContent()
            {
                TemplateName = command.TemplateName,
                ShortDescription = command.TemplateShortDescription
            };
            var validationResults = await _validationHelper.ValidateEntityAsync(templateContentForValidation, EntityType.CaseTemplateDetails, "TemplateSaveDetails");
            response.ValidationMessages.AddRange(validationResults);

            // Any validation message, whatever its severity, stops the save before any database
            // work.
            if (response.ValidationMessages.Any())
            {
                return response;
            }

            // Holds the id of the final policy copy and stays 0 only on paths that return early.
            var id = 0;

            try
            {
                var transactionalContext = _fendeVanDbContextFactory.Get();
                var context = _fendeVanDbContextFactory.Get(SchemaName.Work);

                // If no Work portfolio matches, this is null and the property reads below throw,
                // which the catch turns into the error message.
                var portfolioCreationData = await context.Portfolios
                    .Where(p => p.PortfolioId == command.PortfolioId)
                    .Select(p => new
                    {
                        p.CreationMode,
                        p.IssueStateCode
                    }).FirstOrDefaultAsync();

                // This branch runs only when the default context already holds this portfolio id.
                // For example, if id 42 is found and the new Work portfolio is saved as 57, every
                // later step uses 57.
                if (transactionalContext.Portfolios.Any(p => p.PortfolioId == command.PortfolioId))
                {
                    var workPortfolio = new Portfolio
                    {
                        AgentId = command.AgentId,
                        CreationMode = portfolioCreationData.CreationMode,
                        IssueStateCode = portfolioCreationData.IssueStateCode,
                        Name = command.TemplateName
                    };

                    context.Portfolios.Add(workPortfolio);

                    await context.SaveChangesAsync(false);

                    // The id is read after SaveChangesAsync so the value assigned on save is used.
                    command.PortfolioId = workPortfolio.PortfolioId;

                    var newContext = _persistenceEngineDbContextFactory.Get<IFendeVanDbContext>(SchemaName.Work);
                    var workDestinationContext = _persistenceEngineDbContextFactory.Get<IFendeVanDbContext>(SchemaName.Work);
                    // The Work policy is re-pointed at the new portfolio and copied within Work,
                    // and its participants are duplicated onto the copy. The copy's id then
                    // replaces command.PolicyId, so the main copy below starts from it.
                    var sourcePolicy = await newContext.Policies.FirstAsync(p => p.PolicyId == command.PolicyId);
                    sourcePolicy.PortfolioId = command.PortfolioId;
                    var workPolicyCopy = (await _persistenceEngine.InsertEntity<Policy>(
                        newContext,
                        workDestinationContext,
                        sourcePolicy,
                        false,
                        SchemaName.Work)).OfType<Policy>().First();

                    await _duplicateParticipantHelper.Duplicate(newContext, workDestinationContext, workPolicyCopy, workPolicyCopy, false);
                    command.PolicyId = workPolicyCopy.PolicyId;
                }

                // Uses the command's PortfolioId, which after the branch above is the new Work id,
                // so both contexts share it.
                var portfolio = new Portfolio
                {
                    AgentId = command.AgentId,
                    CreationMode = portfolioCreationData.CreationMode,
                    IssueStateCode = portfolioCreationData.IssueStateCode,
                    Name = command.TemplateName,
                    PortfolioId = command.PortfolioId
                };

                transactionalContext.Portfolios.Add(portfolio);

                await transactionalContext.SaveChangesAsync(false);
                // Both schemas come from the command, so the caller decides the direction of the
                // main copy.
                var sourceContext = _persistenceEngineDbContextFactory.Get<IFendeVanDbContext>(command.SourceSchema);
                var destinationContext = _persistenceEngineDbContextFactory.Get<IFendeVanDbContext>(command.DestinationSchema);

                var policy = await sourceContext.Policies.FirstAsync(p => p.PolicyId == command.PolicyId);
                // policyNew is the same instance as policy, so the PortfolioId change applies to
                // the loaded source entity before it is copied.
                var policyNew = policy;
                policyNew.PortfolioId = portfolio.PortfolioId;
                var policyCopy = 
                (await _persistenceEngine.InsertEntity<Policy>(
                    sourceContext,
                    destinationContext,
                    policyNew,
                    true,
                    SchemaName.Transactional
                    )).OfType<Policy>().First();

                id = policyCopy.PolicyId;

                await _duplicateParticipantHelper.Duplicate(sourceContext, destinationContext, policyNew, policyCopy, true);
            }
            catch (Exception e)
            {
                // Only this generic message is returned, and the exception detail goes to the log.
                response.Messages.Add(new Message("Failed to save policy as case template", MessageSeverity.Error));
                _log.Error("Error while saving template.", e);
                return response;
            }

            // PolicyId here is the copy's id rather than the command's.
            var template = await _mediator.RequestAsync(new SaveCaseTemplateDetailsCommand
            {
                AgentId = command.AgentId,
                PortfolioId = command.PortfolioId,
                PolicyId = id,
                TemplateName = command.TemplateName,
                TemplateLongDescription = command.TemplateLongDescription,
                TemplateShortDescription = command.TemplateShortDescription,
                Visibility = command.Visibility
            });

            response.Messages.AddRange(template.Data.Messages);

            // On error, the response carries the template's messages but no ids.
            if (template.HasError())
            {
                return response;
            }

            response.PortfolioTemplateId = template.Data.PortfolioTemplateId;
            response.PortfolioId = command.PortfolioId;

            // This call sits outside the try block, so any exception it raises reaches the caller
            // instead of becoming a message.
            await _mediator.RequestThrowAsync(new RemoveCaseAuthorityCommand {PortfolioId = command.PortfolioId});

            return response;
        }
    }
}

/*
 * Creates portfolios from template portfolios for the agent currently signed in. The agent is read
 * once, and then each entry's template portfolio is passed to the create helper
 * NumberTestPerformanceTemplate times. Successful calls are counted as they go. The first
 * exception stops all further work and returns the response with one error message and no
 * SuccessMessage. If every call succeeds, SuccessMessage reports the total count.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Portfolios.Commands.Common;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.TestPerformanceTemplates.Commands
{
    [Bind]
    public class CreateTestPerformanceTemplateCommandHandler : IAsyncRequestHandler<CreateTestPerformanceTemplateCommand, CreateTestPerformanceTemplateCommandResponse>
    {
        private readonly ICreatePortfolioFromTemplateHelper _createPortfolioFromTemplateHelper;
        private readonly ICurrentInformationService _currentInformationService;

        /// <summary>
        /// The logger is named after the declaring type, found by reflection.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public CreateTestPerformanceTemplateCommandHandler(ICreatePortfolioFromTemplateHelper createPortfolioFromTemplateHelper, ICurrentInformationService currentInformationService)
        {
            _createPortfolioFromTemplateHelper = createPortfolioFromTemplateHelper;
            _currentInformationService = currentInformationService;
        }
        
        public virtual async Task<CreateTestPerformanceTemplateCommandResponse> HandleAsync(CreateTestPerformanceTemplateCommand command)
        {
            var commandResponse = new CreateTestPerformanceTemplateCommandResponse();
            // Every copy in this call is created under this one agent id.
            var agent = await _currentInformationService.GetCurrentAgent();
            var saveCounterCases = 0;
            // A null list throws here, before any copy is created.
            foreach (var template in command.ListCreateTestPerformanceTemplate)
            {
                // A count of zero or less creates nothing for that entry. Entries with counts 3
                // and 2 make five Create calls, giving "Policies saved successfully: 5".
                for(var i =0; i < template.NumberTestPerformanceTemplate; i++)
                {
                    try
                    {
                        await _createPortfolioFromTemplateHelper.Create(new CreatePortfolioFromTemplateRequest()
                        {
                            AgentId = agent.AgentId,
                            TemplatePortfolioId = template.PortfolioId
                        });
                        // The counter only grows after Create returns without throwing.
                        saveCounterCases++;
                    }
                    catch (Exception e)
                    {
                        commandResponse.Messages.Add(new Message("Failed to save policy as case template into common DB", MessageSeverity.Error));
                        _log.Error("Error while saving template.", e);
                        // Returning here skips the rest of this entry and every later entry, and
                        // leaves SuccessMessage null.
                        return commandResponse;
                    }
                }
            }
            commandResponse.SuccessMessage = "Policies saved successfully: " + saveCounterCases;

            return commandResponse;
        }
    }
}

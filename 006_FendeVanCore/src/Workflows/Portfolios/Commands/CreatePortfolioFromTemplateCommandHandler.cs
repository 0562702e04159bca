/*
 * Creates a portfolio from a template portfolio for an agent by translating the command into a
 * CreatePortfolioFromTemplateRequest for the template helper. It then copies the helper's
 * portfolio id, policy id and OpenedLastYearCase flag into the response. The handler itself
 * touches no database; the UsageMetric attribute tags each call as a NewCase usage, and Logging
 * marks it for the logging interceptor.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Portfolios.Commands.Common;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Bind]
    public class CreatePortfolioFromTemplateCommandHandler : IAsyncRequestHandler<CreatePortfolioFromTemplateCommand, CreatePortfolioFromTemplateCommandResponse>
    {       
        private readonly ICreatePortfolioFromTemplateHelper _createPortfolioFromTemplateHelper;

        public CreatePortfolioFromTemplateCommandHandler(ICreatePortfolioFromTemplateHelper createPortfolioFromTemplateHelper)
        {
            _createPortfolioFromTemplateHelper = createPortfolioFromTemplateHelper;
        }
        
        [UsageMetric(UsageMetricType.NewCase)]
        [Logging]
        public virtual async Task<CreatePortfolioFromTemplateCommandResponse> HandleAsync(CreatePortfolioFromTemplateCommand command)
        {
            var response = await _createPortfolioFromTemplateHelper
                .Create(new CreatePortfolioFromTemplateRequest
            {
                AgentId = command.AgentId,                
                TemplatePortfolioId = command.TemplatePortfolioId
            });

            // The response is rebuilt field by field rather than returned directly, so only these
            // three values reach the caller.
            return new CreatePortfolioFromTemplateCommandResponse
            {
                PortfolioId = response.PortfolioId,
                PolicyId = response.PolicyId,                
                OpenedLastYearCase = response.OpenedLastYearCase
            };
        }
    }
}

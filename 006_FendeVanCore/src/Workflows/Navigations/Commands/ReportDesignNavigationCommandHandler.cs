/*
 * Handles the report-design navigation step. It asks the mediator to run the illustration
 * calculation with full-case validation for the given policy and lets that command skip the
 * calculation when results are already up to date. It returns only the resulting validity flag.
 */
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Navigations.Commands
{
    [Bind]
    public class ReportDesignNavigationCommandHandler : IAsyncRequestHandler<ReportDesignNavigationCommand, ReportDesignNavigationCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ReportDesignNavigationCommandHandler(IMediator mediator)
        {
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<ReportDesignNavigationCommandResponse> HandleAsync(ReportDesignNavigationCommand command)
        {
            var response = new ReportDesignNavigationCommandResponse();
            _log.Debug("Running calc for reports: Generating one scenarios.");
            // Only IsValidCase is copied from the result's Data; everything else the command
            // returns is dropped.
            var plusPremiums = await _mediator.RequestAsync(new RunIllustrationAndValidateFullCaseCommand { PolicyId = command.PolicyId, SkipCalcIfUpToDate = true});
            response.IsValidCase = plusPremiums.Data.IsValidCase;
            return response;
        }
    }
}

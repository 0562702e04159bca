/*
 * Quartz job that sends a parameterless affirm-case-authorities command through the mediator on
 * each run. It returns that request's task, so Quartz sees when it finishes or faults.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.CaseAuthorities.Commands;
using FendeVan.Shared.Infrastructure.Extensions;
using Quartz;
using ShortBus;

namespace FendeVan.Core.Jobs
{
    public class InactivityJob : IJob
    {
        private readonly IMediator _mediator;

        public InactivityJob(IMediator mediator)
        {
            _mediator = mediator;
        }

        public Task Execute(IJobExecutionContext context)
        {
            return ExecuteAsync();
        }

        private async Task ExecuteAsync()
        {
            await _mediator.RequestThrowAsync(new AffirmCaseAuthoritiesCommand());
        }
    }
}

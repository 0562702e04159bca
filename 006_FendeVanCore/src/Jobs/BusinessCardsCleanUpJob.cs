/*
 * Quartz job that, on each run, synchronously sends a business-card cleanup command through the
 * mediator and then returns an already-completed task.
 */
using System;
using System.Configuration;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Workflows.BusinessCards.Commands;
using Quartz;
using ShortBus;

namespace FendeVan.Core.Jobs
{
    public class BusinessCardsCleanUpJob : IJob
    {
        private readonly IMediator _mediator;

        public BusinessCardsCleanUpJob(IMediator mediator)
        {
            _mediator = mediator;
        }

        public System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            // If the time-to-live setting is missing, Convert.ToInt32 gives zero minutes. A
            // non-numeric value throws FormatException before any command is sent.
            _mediator.RequestThrow(new CleanBusinessCardsCommand
            {
                BusinessCardTimeToLiveInMinutes = Convert.ToInt32(ConfigurationManager.AppSettings["Quartz:BusinessCardsCleanupTimeToLiveInMinutes"])
            });
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}

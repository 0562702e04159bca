/*
 * Quartz job that asks the mediator to clean documents. It passes how many days a case must go
 * unmodified and which keys to target. Both values are read from app settings when the job
 * instance is constructed, and each falls back to a built-in default. Execute returns the task of
 * the mediator request, so Quartz sees when the cleanup finishes or faults.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Documents;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Models.Constants;
using Quartz;
using ShortBus;

namespace FendeVan.Core.Jobs
{
    public class DocumentsCleanupJob : IJob
    {
        private readonly IMediator _mediator;
        /// <summary>
        /// The default keys are kept only when the keys setting is missing or empty.
        /// </summary>
        private string[] _keysToTarget = { "IllustrationResult", "IllustrationRequest", "CalcResult" };
        private int _numberOfDaysCaseNotModified = 1;

        public DocumentsCleanupJob(IMediator mediator)
        {
            _mediator = mediator;

            var numberOfDaysCaseNotModified = 0;
            // A missing or non-numeric setting fails TryParse and leaves the default of one day.
            if (Int32.TryParse(ConfigurationManager.AppSettings["Quartz:DocumentsCleanupNumberOfDaysCaseNotModified"], out numberOfDaysCaseNotModified))
            {
                _numberOfDaysCaseNotModified = numberOfDaysCaseNotModified;
            }
            
            if(!String.IsNullOrEmpty(ConfigurationManager.AppSettings["Quartz:DocumentsCleanupKeysToTarget"]))
            {
                // The setting is split on commas and trimmed, so "A, B" gives A and B. Empty
                // entries, such as one left by a trailing comma, stay in the array as empty
                // strings.
                _keysToTarget = ConfigurationManager.AppSettings["Quartz:DocumentsCleanupKeysToTarget"].Split(',').Select(key => key.Trim()).ToArray();
            }
        }

        public Task Execute(IJobExecutionContext context)
        {
            return ExecuteAsync();
        }

        private async Task ExecuteAsync()
        {
            await _mediator.RequestThrowAsync(new CleanDocumentsCommand
            {
                NumberOfDaysCaseNotModified = _numberOfDaysCaseNotModified,
                KeysToTarget = _keysToTarget
            });
        }
    }
}

/*
 * Quartz job that, on each run, synchronously sends a report-file cleanup command through the
 * mediator and then returns a completed task.
 */
using System;
using System.Configuration;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Shared.Infrastructure.Extensions;
using Quartz;
using ShortBus;

namespace FendeVan.Core.Jobs
{
	public class ReportFileCleanUpJob : IJob
	{
		private readonly IMediator _mediator;

		public ReportFileCleanUpJob(IMediator mediator)
		{
			_mediator = mediator;
		}

		public System.Threading.Tasks.Task Execute(IJobExecutionContext context)
		{
			// The day count is read and parsed on every run. A missing setting yields zero, and a
			// non-numeric one throws FormatException.
			_mediator.RequestThrow(new CleanReportFileCommand
			{
				NumberOfDaysCaseNotModified = Convert.ToInt32(ConfigurationManager.AppSettings["Quartz:ReportFileCleanupNumberOfDaysCaseNotModified"])
			});
			return System.Threading.Tasks.Task.CompletedTask;
		}
	}
}

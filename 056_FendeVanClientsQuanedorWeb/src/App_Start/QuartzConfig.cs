using System;
using System.Configuration;
using System.Linq;
using FendeVan.Core.Jobs;
using Ninject;
using Quartz;
using Quartz.Impl;
using Quartz.Spi;

namespace FendeVan.Clients.Quanedor.Web.App_Start
{
    /// <summary>
    /// The site's scheduler: each of the core's jobs runs on the cron expression of its setting
    /// (Quartz:ReportFileCleanUpJob, Quartz:BusinessCardsCleanUpJob, Quartz:DocumentsCleanupJob,
    /// Quartz:InactivityJob); a job without one is not scheduled, nor the report file clean-up
    /// unless Quartz:ReportFileCleanUpEnabled. The kernel builds each job.
    /// </summary>
    public static class QuartzConfig
    {
        private static IScheduler _scheduler;

        /// <summary>
        /// Creates the scheduler, schedules the jobs and starts it.
        /// </summary>
        public static void Start(IKernel kernel)
        {
            _scheduler = new StdSchedulerFactory().GetScheduler().Result;
            _scheduler.JobFactory = new NinjectJobFactory(kernel);
            var jobs = new[] { typeof(ReportFileCleanUpJob), typeof(BusinessCardsCleanUpJob), typeof(DocumentsCleanupJob), typeof(InactivityJob) }
                .Where(job => job != typeof(ReportFileCleanUpJob) || Convert.ToBoolean(ConfigurationManager.AppSettings["Quartz:ReportFileCleanUpEnabled"]));
            foreach (var job in jobs.Where(job => !string.IsNullOrEmpty(ConfigurationManager.AppSettings["Quartz:" + job.Name])))
            {
                _scheduler.ScheduleJob(JobBuilder.Create(job).WithIdentity(job.Name).Build(),
                    TriggerBuilder.Create().WithCronSchedule(ConfigurationManager.AppSettings["Quartz:" + job.Name]).Build()).Wait();
            }
            _scheduler.Start().Wait();
        }

        /// <summary>
        /// Stops the scheduler, letting the running jobs end.
        /// </summary>
        public static void Stop()
        {
            _scheduler?.Shutdown(true).Wait();
        }

        /// <summary>
        /// Builds each job through the kernel (the jobs take IMediator).
        /// </summary>
        private class NinjectJobFactory : IJobFactory
        {
            private readonly IKernel _kernel;

            public NinjectJobFactory(IKernel kernel)
            {
                _kernel = kernel;
            }

            public IJob NewJob(TriggerFiredBundle bundle, IScheduler scheduler)
            {
                return (IJob)_kernel.Get(bundle.JobDetail.JobType);
            }

            public void ReturnJob(IJob job)
            {
            }
        }
    }
}

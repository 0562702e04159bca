/*
 * Deletes report files from both the common and the snapshot databases when the policy portfolio
 * behind their report has not been modified for a given number of days. Handle and HandleAsync run
 * the same steps, one synchronously and one asynchronously. Each computes a UTC cutoff, collects
 * the matching file IDs from the common context, keeps those that also exist in the snapshot
 * context, then batch-deletes each set. Errors inside the cleanup are logged and swallowed, so a
 * failed cleanup still yields an empty CommandResponse.
 */
namespace FendeVan.Core.Workflows.Reports.Commands
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Models.DatabaseContexts.Factory;
    using FendeVan.Core.Infrastructure.Helpers;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Workflows.Common.Responses;
    using log4net;
    using ShortBus;
    using Z.EntityFramework.Plus;

    /// <summary>CleanReportFileCommandHandler</summary>
    [Bind]
    public class CleanReportFileCommandHandler : IAsyncRequestHandler<CleanReportFileCommand, CommandResponse>, IRequestHandler<CleanReportFileCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>Initializes a new instance of the <see cref="CleanReportFileCommandHandler"/> class.</summary>
        public CleanReportFileCommandHandler(IFendeVanDbContextFactory dbContextFactory, IDateTimeHelper dateTimeHelper)
        {
            this._dbContextFactory = dbContextFactory;
            this._dateTimeHelper = dateTimeHelper;
        }

        /// <summary>Handles the specified command.</summary>
        /// <param name="command">The command.</param>
        /// <returns>The task result contains the command response.</returns>
        public async Task<CommandResponse> HandleAsync(CleanReportFileCommand command)
        {
            this._log.Debug("Start of ReportFile cleanup job at " + this._dateTimeHelper.GetNow());
            ICommonDbContext commonDbContext = this._dbContextFactory.Get<ICommonDbContext>();
            ISnapshotDbContext snapshotDbContext = this._dbContextFactory.Get<ISnapshotDbContext>();
            // The cutoff is the current time in UTC minus the day count. With 30 days and a
            // current time of noon UTC, anything last modified before noon 30 days earlier
            // qualifies. A count of 0 makes the cutoff now, and a negative count moves it into the
            // future.
            DateTime caseNotModifiedDate = this._dateTimeHelper.GetNow().ToUniversalTime().AddDays(-command.NumberOfDaysCaseNotModified);
            try
            {
                var commonReportFileIdsToDelete = await commonDbContext.ReportFiles.Where(rf => rf.Report.Policy.Portfolio.ModifiedDate < caseNotModifiedDate).Select(rf => rf.ReportFileId).ToListAsync();
                // Snapshot IDs are limited to those found in the common context, so a snapshot
                // file is removed only when its ID also matched the cutoff there. The in-memory
                // list becomes a Contains filter inside the query.
                var snapshotDocumentIdsToDelete = await snapshotDbContext.ReportFiles.Where(rf => commonReportFileIdsToDelete.Contains(rf.ReportFileId)).Select(rp => rp.ReportFileId).ToListAsync();

                // An empty list skips the delete statement entirely. Delete from
                // Z.EntityFramework.Plus runs as a direct batch statement without loading entities
                // or calling SaveChanges.
                if (commonReportFileIdsToDelete.Count > 0)
                {
                    commonDbContext.ReportFiles.Where(rf => commonReportFileIdsToDelete.Contains(rf.ReportFileId)).Delete();
                }

                if (snapshotDocumentIdsToDelete.Count > 0)
                {
                    snapshotDbContext.ReportFiles.Where(rf => snapshotDocumentIdsToDelete.Contains(rf.ReportFileId)).Delete();
                }
            }
            catch (Exception ex)
            {
                // The two deletes are separate statements against separate contexts. If the
                // snapshot delete fails, the common rows already removed stay removed, and the
                // error is only logged.
                this._log.Error("Error deleting Report File.", ex);
            }

            this._log.Debug("End of Report File cleanup job at " + this._dateTimeHelper.GetNow());
            return new CommandResponse();
        }

        /// <summary>Handles the specified command.</summary>
        /// <param name="command">The command.</param>
        /// <returns>The command response.</returns>
        public CommandResponse Handle(CleanReportFileCommand command)
        {
            this._log.Debug("Start of ReportFile cleanup job at " + this._dateTimeHelper.GetNow());
            ICommonDbContext commonDbContext = this._dbContextFactory.Get<ICommonDbContext>();
            ISnapshotDbContext snapshotDbContext = this._dbContextFactory.Get<ISnapshotDbContext>();
            // This is the same cutoff as in HandleAsync, so both methods must be changed together
            // when the selection rules change.
            DateTime caseNotModifiedDate = this._dateTimeHelper.GetNow().ToUniversalTime().AddDays(-command.NumberOfDaysCaseNotModified);
            try
            {
                var commonReportFileIdsToDelete = commonDbContext.ReportFiles.Where(rf => rf.Report.Policy.Portfolio.ModifiedDate < caseNotModifiedDate).Select(rf => rf.ReportFileId).ToList();
                var snapshotDocumentIdsToDelete = snapshotDbContext.ReportFiles.Where(rf => commonReportFileIdsToDelete.Contains(rf.ReportFileId)).Select(rp => rp.ReportFileId).ToList();

                if (commonReportFileIdsToDelete.Count > 0)
                {
                    commonDbContext.ReportFiles.Where(rf => commonReportFileIdsToDelete.Contains(rf.ReportFileId)).Delete();
                }

                if (snapshotDocumentIdsToDelete.Count > 0)
                {
                    snapshotDbContext.ReportFiles.Where(rf => snapshotDocumentIdsToDelete.Contains(rf.ReportFileId)).Delete();
                }
            }
            catch (Exception ex)
            {
                this._log.Error("Error deleting Report File.", ex);
            }

            this._log.Debug("End of Report File cleanup job at " + this._dateTimeHelper.GetNow());
            return new CommandResponse();
        }
    }
}

/*
 * Builds localized report-screen messages from resource strings; the clean-up message combines a
 * configured day count with the days since the case was modified.
 */
using System;
using System.Configuration;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Reports.Helpers
{
    [Bind]
    public class ReportFileHelper : IReportFileHelper
    {
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly IDateTimeHelper _dateTimeHelper;

        public ReportFileHelper(IIllustrationResourceTool illustrationResourceTool, IDateTimeHelper dateTimeHelper)
        {
            _illustrationResourceTool = illustrationResourceTool;
            _dateTimeHelper = dateTimeHelper;
        }

        public string GetPdfCleanUpMessage(DateTime modifiedDate)
        {
            var numberOfDays = Convert.ToInt32(ConfigurationManager.AppSettings["Quartz:ReportFileCleanupNumberOfDaysCaseNotModified"]);
            // modifiedDate is subtracted from UTC now, so it is expected in UTC, and Days
            // truncates, so a 36-hour gap gives 1.
            var timeSinceCleanUp = (_dateTimeHelper.GetNow().ToUniversalTime() - modifiedDate).Days;
            // A zero-day gap shows the configured count instead: with a setting of 30, a same-day
            // change yields (30, 30) and a 10-day-old change yields (30, 10).
            timeSinceCleanUp = timeSinceCleanUp == 0 ? numberOfDays : timeSinceCleanUp;
            return string.Format(_illustrationResourceTool.GetString("ReportDesign_CleanUpMessage"), numberOfDays, timeSinceCleanUp);
        }
        public string GetNoFilesMessage()
        {
            return _illustrationResourceTool.GetString("ReportDesign_NoFiles");
        }
    }
}

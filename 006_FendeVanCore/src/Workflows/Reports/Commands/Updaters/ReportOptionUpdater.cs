/*
 * Updater resolved under the name ReportOption; it handles every report option change by setting
 * the value of one of the report's options.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Linq;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("ReportOption")]
    public class ReportOptionUpdater : IReportFieldUpdater
    {
        public async System.Threading.Tasks.Task Update(UpdateReportCommand command, Report reportToUpdate,
            IFendeVanDbContext dbContext)
        {
            // FieldName holds the option key here. Only the first match is updated, and when none
            // matches nothing changes, though the handler still saves and notifies.
            ReportReportOption reportOption = reportToUpdate.ReportOptions.FirstOrDefault(x => x.ReportOption.ReportOptionKey == command.FieldName);
            if (reportOption != null)
            {
                reportOption.Value = command.FieldValue;
            }
        }
    }
}

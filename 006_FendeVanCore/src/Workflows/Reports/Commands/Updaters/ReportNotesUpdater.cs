/*
 * Updater resolved under the name ReportNotes; it stores the field value as the report's notes
 * exactly as given, null included, with no trimming or length check.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("ReportNotes")]
    public class ReportNotesUpdater:IReportFieldUpdater
    {
        //Update primitive value
        public async System.Threading.Tasks.Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext)
        {
            reportToUpdate.ReportNotes = command.FieldValue;
        }
    }
}

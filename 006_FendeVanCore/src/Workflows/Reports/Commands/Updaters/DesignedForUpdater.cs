/*
 * Updater resolved under the name DesignedFor; it copies the field value as text into the report's
 * DesignedFor.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("DesignedFor")]
    public class DesignedForUpdater:IReportFieldUpdater
    {
        //Update primitive value
        public async System.Threading.Tasks.Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext)
        {
            // Null is stored as an empty string rather than null.
            reportToUpdate.DesignedFor = command.FieldValue == null ? string.Empty : command.FieldValue.ToString();
        }
    }
}

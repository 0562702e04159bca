/*
 * Updater resolved under the name SelectedReportDurations; it stores the field value as the
 * report's integer ReportDurations.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("SelectedReportDurations")]
    public class SelectedReportDurationsUpdater:IReportFieldUpdater
    {
        //Update primitive value
        public async System.Threading.Tasks.Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext)
        {
            // A null value converts to 0; non-numeric text throws FormatException.
            reportToUpdate.ReportDurations = Convert.ToInt32(command.FieldValue);
        }
    }
}

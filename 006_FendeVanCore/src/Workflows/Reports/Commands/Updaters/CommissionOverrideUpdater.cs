/*
 * Updater resolved under the name CommissionOverride; it stores the field value as the report's
 * integer commission override.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("CommissionOverride")]
    public class CommissionOverrideUpdater:IReportFieldUpdater
    {
        //Update primitive value
        public async System.Threading.Tasks.Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext)
        {
            // A null value means 100; otherwise the text is converted, so 85 gives 85 and
            // non-numeric text throws FormatException.
            reportToUpdate.CommissionOverride = command.FieldValue != null ? Convert.ToInt32(command.FieldValue) : 100;
        }
    }
}

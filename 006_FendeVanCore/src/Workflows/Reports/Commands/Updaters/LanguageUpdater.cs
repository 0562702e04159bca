/*
 * Updater resolved under the name Language; it parses the field value into the Language enum and
 * stores it on the report.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("Language")]
    public class LanguageUpdater:IReportFieldUpdater
    {
        //Update primitive value
        public async System.Threading.Tasks.Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext)
        {
            Language value;
            // Parsing is case-sensitive. Null or unmatched text falls back to English, while a
            // numeric string parses to that number even if no member has it.
            if (!Enum.TryParse(command.FieldValue, out value))
            {
                value = Language.English;
            }
            reportToUpdate.Language = value;
        }
    }
}

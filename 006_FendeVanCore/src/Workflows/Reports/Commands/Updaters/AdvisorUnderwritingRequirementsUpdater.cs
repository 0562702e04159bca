/*
 * Updater resolved under the name AdvisorUnderwritingRequirements; it sets the report's
 * UnderwritingRequirements flag from the field value.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("AdvisorUnderwritingRequirements")]
    public class AdvisorUnderwritingRequirementsUpdater:IReportFieldUpdater
    {
        //Update primitive value
        public async System.Threading.Tasks.Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext)
        {
            // True or TRUE give true after ToLower, while yes, 1 or any other text give false.
            reportToUpdate.UnderwritingRequirements = command.FieldValue.ToString().ToLower()=="true";
        }
    }
}

/*
 * Updater resolved under the name ReportAs; it stores the field value in the report's metadata
 * rather than in a column. The value is converted to an integer and wrapped in a
 * ReportMetadataInformation, which IMetadataHelper.SetValues applies to the report's Metadata,
 * keyed by ReportId and the report's id.
 */
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Reports.Commands.Updaters
{
    [Bind("ReportAs")]
    public class ReportAsUpdater:IReportFieldUpdater
    {
        private readonly IMetadataHelper _metadataHelper;

        public ReportAsUpdater(IMetadataHelper metadataHelper)
        {
            _metadataHelper = metadataHelper;
        }

        public async Task Update(UpdateReportCommand command, Report reportToUpdate, IFendeVanDbContext dbContext)
        {
            // A null value converts to 0; non-numeric text throws FormatException.
            var reportMetadataInformation = new ReportMetadataInformation { ReportAs = Convert.ToInt32(command.FieldValue) };
            _metadataHelper.SetValues(reportMetadataInformation, reportToUpdate.Metadata, "ReportId", reportToUpdate.ReportId);
        }
    }
}

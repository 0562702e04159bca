/*
 * Report option whose Value and DefaultValue both use the caller-chosen type T.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common
{
    using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;

    public class ReportOptionInformationValue<T> : ReportOptionInformation
    {
        public T Value { get; set; }
        public T DefaultValue { get; set; }
    }
}

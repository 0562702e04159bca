/*
 * Carries a single ReportAs integer as report metadata.
 */
namespace FendeVan.Core.Workflows.Reports.Common
{
    public class ReportMetadataInformation
    {
        public int ReportAs { get; set; }
    }
}

/*
 * A plain property bag that groups a policy with three request options; it has no behavior, so
 * callers set and read the values directly.
 */
namespace FendeVan.Core.Engines.Illustration.Requests.Common
{
    using FendeVan.Core.Models;

    /// <summary>
    /// Illustration request information
    /// </summary>
    public class BuildRequestInformation
    {
        public Policy PolicyEntity { get; set; }
        public bool GenerateMultipleScenarios { get; set; }
        public int? IllustrationStopYears { get; set; }
        public bool IsQuickCompareReportRequest { get; set; }
    }
}

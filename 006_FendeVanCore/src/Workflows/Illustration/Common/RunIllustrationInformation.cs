/*
 * Carries the settings for one illustration run. The full-case handler fills every field except
 * the stop years and the up-to-date skip flag, which keep null and false.
 */
namespace FendeVan.Core.Workflows.Illustration.Common
{
    public class RunIllustrationInformation
    {
        public int PolicyId { get; set; }
        public int? IllustrationStopYears { get; set; }
        public bool GenerateMultipleScenarios { get; set; }
        public bool IsQuickCompareReportRequest { get; set; }
        public string ConnectionId { get; set; }
        public bool SkipSetCalcResultsAreUpToDate { get; set; }
    }
}

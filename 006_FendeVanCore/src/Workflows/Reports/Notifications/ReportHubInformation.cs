/*
 * Three report settings, matching the same-named fields of ReportInformation, sent with
 * ReportFieldChangedNotification.
 */
namespace FendeVan.Core.Workflows.Reports.Notifications
{
    public class ReportHubInformation
    {
        public bool UnderwritingRequirements { get; set; }
        public bool CommissionSummary { get; set; }
        public int? CommissionOverride { get; set; }
    }
}

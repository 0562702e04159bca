namespace FendeVan.Core.Workflows.PlusPremiums.Notification
{
    /// <summary>
    /// Also used by the desktop-project.
    /// Contains no business code.
    /// </summary>
    public class RefreshPlusPremiumSectionHubInformation
    {
        /// <summary>
        /// Identifies the coverage whose plus premium section should be refreshed.
        /// </summary>
        public int CoverageId { get; set; }
    }
}

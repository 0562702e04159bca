namespace FendeVan.Core.Workflows.Common.Information
{
    /// <summary>
    /// CaseSummary refresh information.
    /// </summary>
    public class CaseSummaryRefreshInformation
    {
        /// <summary>
        /// True, when CaseSummary Refresh is in progress.
        /// </summary>
        public bool CaseSummaryRefreshInProgress { get; set; }
    }
}

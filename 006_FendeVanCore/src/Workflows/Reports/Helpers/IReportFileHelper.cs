using System;

namespace FendeVan.Core.Workflows.Reports.Helpers
{
    /// <summary>
    /// Defines methods to manage report file name.
    /// </summary>
    public interface IReportFileHelper
    {
        /// <summary>
        /// Gets pdf clean up message for case summary file.
        /// </summary>
        /// <param name="modifiedDate">last case modified date time</param>
        /// <returns></returns>
        string GetPdfCleanUpMessage(DateTime modifiedDate);

        /// <summary>
        /// Gets no files message for case summary file.
        /// </summary>
        /// <returns></returns>
        string GetNoFilesMessage();
    }
}

namespace FendeVan.Core.Workflows.Reports.Commands
{
    using FendeVan.Core.Workflows.Common.Responses;
    using ShortBus;

    /// <summary>CleanReportFileCommand</summary>
    public class CleanReportFileCommand : IAsyncRequest<CommandResponse>, IRequest<CommandResponse>
    {
        /// <summary>Gets or sets the number of days case not modified.</summary>
        public int NumberOfDaysCaseNotModified { get; set; }
    }
}

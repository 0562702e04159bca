namespace FendeVan.Core.Workflows.Reports.Commands
{
    using FendeVan.Core.Models;
    using FendeVan.Core.Workflows.Reports.Common;
    using ShortBus;

    /// <summary>EmailReportsCommand</summary>
    public class EmailReportsCommand : IAsyncRequest<EmailReportsCommandResponse>
    {
        /// <summary>Gets or sets the policy identifier.</summary>
        public int PolicyId { get; set; }

        /// <summary>Gets or sets the connection identifier.</summary>
        public string ConnectionId { get; set; }

        /// <summary>Gets or sets a value indicating whether to include attached files.</summary>
        public bool IncludeAttachedFiles { get; set; }

        /// <summary>Gets or sets the email.</summary>
        public Email Email { get; set; }

        /// <summary>Gets or sets information about the report.</summary>
        public ReportInformation ReportInformation { get; set; }
    }
}

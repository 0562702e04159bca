/*
 * Mediator request for a policy's report. Its handler compares AgentCode with the portfolio
 * agent's code to set IsCaseOwner.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Queries
{
    using FendeVan.Core.Models.Constants;

    using ShortBus;

    
    public class ReportQuery : IAsyncRequest<ReportQueryResponse>
    {
        #region Public Properties

        public int PolicyId { get; set; }

        public string AgentCode { get; set; }

        public Language UILanguage { get; set; }

        #endregion Public Properties
    }
}

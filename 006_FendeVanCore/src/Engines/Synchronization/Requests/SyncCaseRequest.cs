/*
 * Three plain request shapes for case synchronization, each carrying an agent code plus either an
 * owner-only flag, a portfolio id with an action location, or a case-server id.
 */
using FendeVan.Core.Workflows.Synchronization.Commands;

namespace FendeVan.Core.Engines.Synchronization.Requests
{
    public class SyncCaseDisplayInfoRequest
    {
        public string AgentCode { get; set; }
        public bool IsOwnerOnly { get; set; }
    }

    public class SyncCaseRequest
    {
        public int PortfolioId { get; set; }
        public string AgentCode { get; set; }
        public SynchronizationActionLocation SynchronizationActionLocation { get; set; }
    }

    public class SyncCaseServerRequest
    {
        public int CaseServerId { get; set; }
        public string AgentCode { get; set; }
    }
}

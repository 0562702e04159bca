/*
 * Defines a policy context query that can be sent synchronously or asynchronously; both ids are
 * optional, and its response lists context entries.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CurrentInformation
{
    public class PolicyContextQuery : IAsyncRequest<PolicyContextQueryResponse>, IRequest<PolicyContextQueryResponse>
    {
        public int? PolicyId { get; set; }
        public int? PortfolioId { get; set; }
    }

    public class PolicyContextQueryResponse : QueryResponse
    {
        public System.Collections.Generic.IList<PolicyContextInformation> PolicyContextInformation { get; set; }
    }
}

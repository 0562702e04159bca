/*
 * Request for a policy's checklist, sent through the ShortBus mediator and answered asynchronously
 * with a CheckListQueryResponse.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.CheckList.Queries
{
    public class CheckListQuery : IAsyncRequest<CheckListQueryResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }
}

/*
 * Request carrying a policy id, and a response reporting whether that policy's case passed
 * full-case validation.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Navigations.Commands
{
    public class ReportDesignNavigationCommand : IAsyncRequest<ReportDesignNavigationCommandResponse>
    {
        public int PolicyId { get; set; }
    }

    public class ReportDesignNavigationCommandResponse
    {
        public bool IsValidCase { get; set; }
    }
}

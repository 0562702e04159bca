/*
 * A ShortBus async request, answered with an IPARunIllustrationAndValidateCommandResponse, that
 * carries a policy id, a connection id and three flags for an illustration run.
 */
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands
{
    public class IPARunIllustrationAndValidateCommand : IAsyncRequest<IPARunIllustrationAndValidateCommandResponse>
    {
        public int PolicyId { get; set; }
        public bool GenerateMultipleScenarios { get; set; }
        public string ConnectionId { get; set; }
        public bool SkipCalcIfUpToDate { get; set; }
        public bool IsQuickCompareReportRequest { get; set; }
    }
}

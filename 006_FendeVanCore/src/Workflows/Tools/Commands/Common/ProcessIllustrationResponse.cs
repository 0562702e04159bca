using FendeVan.Core.Workflows.Tools.Common;

namespace FendeVan.Core.Workflows.Tools.Commands.Common
{
    /// <summary>
    /// Outcome of one calc tool request; EntityId is the calc tool policy its results are stored
    /// under.
    /// </summary>
    public class ProcessIllustrationResponse
    {
        public CompareCode? CompareCode { get; set; }
        public string RequestProductCode { get; set; }
        public string RequestProductName { get; set; }
        public int EntityId { get; set; }
        public string Description { get; set; }
        public StatusCode ProcessStatusCode { get; set; }
        public StatusDetails ProcessStatusDetails { get; set; }
        public long ExecutionTimeInMs { get; set; }
    }
}

/*
 * Request shape for running one illustration calculation against a specific policy.
 */
using FendeVan.Core.Workflows.Tools.Commands.Common;

namespace FendeVan.Core.Workflows.Tools.Commands.Common
{
    public class ProcessIllustrationRequest : CalcRequestInformation
    {
        public int PolicyId { get; set; }
    }
}

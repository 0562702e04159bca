/*
 * Request message for changing an optional benefit, naming the client, the root cov option and the
 * benefit's identifier; its ShortBus handler returns an UpdateOptionalBenefitCommandResponse.
 */
using FendeVan.Core.Workflows.Common.Commands;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    public class UpdateOptionalBenefitCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateOptionalBenefitCommandResponse>
    {
        public int ClientId { get; set; }
        public bool IsCoverageOperation { get; set; }
        public int RootCovOptionId { get; set; }
        public string OptionalBenefitUniqueIdentifier { get; set; }
    }
}

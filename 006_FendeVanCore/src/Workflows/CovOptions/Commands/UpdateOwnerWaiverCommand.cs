/*
 * Request for an owner waiver change. When IsCoverageOperation is set, a FieldValue of "true" adds
 * the waiver and a positive EntityId removes it; otherwise FieldName chooses the field updater and
 * EntityId names the waiver coverage.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Insureds.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    public class UpdateOwnerWaiverCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateOwnerWaiverCommandResponse>
    {
        public string CoverageName { get; set; }
        public CoverageProductCode CoverageProductCode { get; set; }
        public int ClientId { get; set; }
        public bool IsCoverageOperation { get; set; }
        public string UniqueIdentifier { get; set; }
        public InsuredInformation Insured { get; set; }
    }
}

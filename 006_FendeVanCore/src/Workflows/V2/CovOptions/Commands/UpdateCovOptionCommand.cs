/*
 * Describes a request to update a cov option, on top of the shared illustration update fields, and
 * a response whose Success flag reports the result.
 */
using FendeVan.Core.Workflows.Common.Commands;

using ShortBus;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands
{
    public class UpdateCovOptionCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateCovOptionCommandResponse>
    {
        public int? InsuredId { get; set; }

        public int? ParentCovOptionId { get; set; }

        public bool IsCoverageOperation { get; set; }

        public string UniqueIdentifier { get; set; }
    }

    public class UpdateCovOptionCommandResponse
    {
        public bool Success { get; set; }
    }
}

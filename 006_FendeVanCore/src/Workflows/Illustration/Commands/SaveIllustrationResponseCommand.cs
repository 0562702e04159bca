using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    /// <summary>
    /// Stores a calculated illustration response as a document.
    /// </summary>
    public class SaveIllustrationResponseCommand : SaveIllustrationResponseInformation, IAsyncRequest<SaveIllustrationResponseCommandResponse>
    {
        // for 014: the Quanedor handler picks the document type from this flag.
        public bool IsQuickCompareReportResponse { get; set; }
    }
}

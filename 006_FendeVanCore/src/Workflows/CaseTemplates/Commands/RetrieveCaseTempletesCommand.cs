/*
 * An async ShortBus request carrying a product code, answered with
 * RetrieveCaseTemplatesCommandResponse.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    public class RetrieveCaseTempletesCommand : IAsyncRequest<RetrieveCaseTemplatesCommandResponse>
    {
        public string ProductCode { get; set; }
    }
}

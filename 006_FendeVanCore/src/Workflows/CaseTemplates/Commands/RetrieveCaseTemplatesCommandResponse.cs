/*
 * Extends CommandResponse with the product code and ordered template details that
 * RetrieveCaseTemplatesCommandHandler builds.
 */
using FendeVan.Core.Workflows.CaseTemplates.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    public class RetrieveCaseTemplatesCommandResponse : CommandResponse
    {
        public CaseTemplatesInformation CaseTemplatesInformation { get; set; }
    }
}

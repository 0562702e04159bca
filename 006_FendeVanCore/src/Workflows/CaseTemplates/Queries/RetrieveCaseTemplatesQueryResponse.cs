/*
 * Response for retrieving case templates, holding one CaseTemplatesInformation on top of the
 * CommandResponse base.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using FendeVan.Core.Workflows.Common.Responses;
    using Common;
    public class RetrieveCaseTemplatesQueryResponse : CommandResponse
    {
        public CaseTemplatesInformation CaseTemplatesInformation { get; set; }
    }
}

/*
 * Request to save a portfolio as a case template. It carries the name, descriptions, visibility,
 * agent, source portfolio and policy, source and destination schemas and connection id, plus flags
 * for opening the case, forcing the same case name and home office.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    public class SaveCaseTemplateCommand : IAsyncRequest<SaveCaseTemplateCommandResponse>
    {
        public string TemplateName { get; set; }

        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }

        public int AgentId { get; set; }

        public string TemplateShortDescription { get; set; }

        public string TemplateLongDescription { get; set; }

        public CaseTemplateVisibility Visibility { get; set; }

        public bool OpeningCase { get; set; }

        public bool ForceSameCaseName { get; set; }

        public SchemaName SourceSchema { get; set; }

        public SchemaName DestinationSchema { get; set; }

        public string ConnectionId { get; set; }

        public bool IsHomeOffice { get; set; }
    }
}

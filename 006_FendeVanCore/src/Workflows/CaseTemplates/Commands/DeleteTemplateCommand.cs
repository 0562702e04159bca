/*
 * Request that removes the case templates of the listed portfolios and then has those portfolios
 * deleted in the given schema.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    public class DeleteTemplateCommand : IAsyncRequest<DeleteTemplateCommandResponse>
    {
        public List<int> PortfolioIds { get; set; }

        public string ConnectionId { get; set; }

        public SchemaName SourceSchema { get; set; }
    }
}

/*
 * Request to create a new portfolio by copying an existing one between schemas. It carries an
 * AutoMapper instance for the copy to use.
 */
using AutoMapper;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Persistence.Commands
{

    public class NewPortfolioFromExistingPortfolioCommand : IAsyncRequest<NewPortfolioFromExistingPortfolioCommandResponse>
    {
        public IMapper MappingEngine { get; set; }
        public int AgentId { get; set; }
        public int PortfolioId { get; set; }
        /// <summary>
        /// Passed on as the new portfolio's name.
        /// </summary>
        public string PortfolioDescription { get; set; }
        public SchemaName SourceSchema { get; set; }
        public SchemaName DestinationSchema { get; set; }
    }
}

/*
 * Input for the portfolio copy helper: which portfolio to copy, for which agent, under what name,
 * between which schemas, and using which mapper.
 */
using AutoMapper;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Persistence.Helpers.Information
{
    public class CopyPortfolioInformation
    {
        public IMapper MappingEngine { get; set; }
        public int AgentId { get; set; }
        public int PortfolioId { get; set; }
        public string PortfolioName { get; set; }
        public SchemaName SourceSchema { get; set; }
        public SchemaName DestinationSchema { get; set; }
    }
}

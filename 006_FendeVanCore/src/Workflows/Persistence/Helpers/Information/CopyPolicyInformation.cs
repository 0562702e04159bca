/*
 * Holds the inputs for one policy copy: mapper, schemas, source policy id or preloaded Policy, new
 * parent portfolio id, and the save flag.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Persistence.Helpers.Information
{
	public class CopyPolicyInformation
	{
		public IMapper MappingEngine { get; set; }

		public int ParentPortfolioId { get; set; }

		public int PolicyId { get; set; }

		public Policy Policy { get; set; }

		public SchemaName SourceSchema { get; set; }

		public SchemaName DestinationSchema { get; set; }

		public bool PreserveDates { get; set; }
	}
}

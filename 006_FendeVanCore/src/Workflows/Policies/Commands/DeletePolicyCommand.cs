/*
 * Delete request for one policy, which names either a schema or a ready context; the handler
 * prefers the context.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
	public class DeletePolicyCommand : IAsyncRequest<DeletePolicyCommandResponse>
	{
		public int PolicyId
		{
			get;
			set;
		}
		public SchemaName SourceSchema
		{
			get; set;
		}
		public IFendeVanDbContext SourceDbContext
		{
			get;
			set;
		}
	}
}

/*
 * Deletes the case authority rows that tie one agent to one portfolio, in an async form and a sync
 * form. Both forms get a context for the stored-procedure schema, run a batch delete filtered by
 * portfolio and agent, and then call SaveChanges. Without an AgentId nothing is deleted, and an
 * empty response is still returned.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;
using ShortBus;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseAuthorities.Commands
{
	public class RemoveCaseAuthorityCommand : IAsyncRequest<CommandResponse>
	{
		public int PortfolioId { get; set; }
		public int? PolicyId { get; set; }
		public int? AgentId { get; set; }
	}

	[Bind]
	public class RemoveCaseAuthorityCommandHandler : IAsyncRequestHandler<RemoveCaseAuthorityCommand, CommandResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;

		public RemoveCaseAuthorityCommandHandler(IFendeVanDbContextFactory dbContextFactory)
		{
			_dbContextFactory = dbContextFactory;
		}

		public async Task<CommandResponse> HandleAsync(RemoveCaseAuthorityCommand command)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.StoredProcedureUser);
			var returnValue = new CommandResponse();
			if (command.AgentId.HasValue)
			{
				// The EF Plus batch delete runs directly in the database, so the SaveChanges that
				// follows has no pending change from it.
				await dbContext.CaseAuthorities.Where(ca => ca.PortfolioId == command.PortfolioId && ca.AgentId == command.AgentId).DeleteAsync();
			}

			await dbContext.SaveChangesAsync();
			return returnValue;
		}

		/// <summary>
		/// Synchronous twin of HandleAsync, with the same filter and the same no-op when AgentId is
		/// null.
		/// </summary>
		public CommandResponse Handle(RemoveCaseAuthorityCommand command)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.StoredProcedureUser);
			var returnValue = new CommandResponse();
			if (command.AgentId.HasValue)
			{
				dbContext.CaseAuthorities.Where(ca => ca.PortfolioId == command.PortfolioId && ca.AgentId == command.AgentId).Delete();
			}

			dbContext.SaveChanges();
			return returnValue;
		}
	}
}

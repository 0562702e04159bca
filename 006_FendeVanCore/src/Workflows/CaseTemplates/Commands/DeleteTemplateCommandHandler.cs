/*
 * Deletes every case template tied to the policies of the requested portfolios. It then sends the
 * same portfolio ids, connection id and schema to the portfolio delete command through the
 * mediator, and returns that command's per-portfolio status. Template rows are always removed
 * before the portfolio delete is requested.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    [Bind]
    public class DeleteTemplateCommandHandler : IAsyncRequestHandler<DeleteTemplateCommand, DeleteTemplateCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public DeleteTemplateCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            this._dbContextFactory = dbContextFactory;
            this._mediator = mediator;
        }

        public virtual async Task<DeleteTemplateCommandResponse> HandleAsync(DeleteTemplateCommand command)
        {
            var dbContext = _dbContextFactory.Get<ICaseTemplateDbContext>();

            var commandResponse = new DeleteTemplateCommandResponse();

            // A null PortfolioIds throws here. An empty list deletes nothing but still sends the
            // portfolio delete below.
            foreach (var portfolioId in command.PortfolioIds)
            {
                var policyIds = await dbContext.Policies.Where(x => x.PortfolioId == portfolioId).Select(x => x.PolicyId).ToListAsync();
                // Policy id zero is skipped, so no templates keyed on zero are touched.
                foreach (var policyId in policyIds.Where(x => x != 0))
                {
                    // DeleteAsync runs a batch delete in the database without loading the rows.
                    // Contents are deleted first because they are matched through their template's
                    // PolicyId; once the templates were gone, no contents would match.
                    await dbContext.TemplateContents.Where(x => x.Template.PolicyId == policyId).DeleteAsync();
                    await dbContext.Templates.Where(x => x.PolicyId == policyId).DeleteAsync();
                }
            }
            await dbContext.SaveChangesAsync(false);

            var response = await this._mediator.RequestThrowAsync(new DeletePortfolioCommand { ConnectionId = command.ConnectionId, PortfolioIds = command.PortfolioIds, SourceSchema = command.SourceSchema});

            // The status dictionary from the portfolio delete is passed back unchanged.
            commandResponse.DeleteStatus = response.DeleteStatus;

            return commandResponse;
        }
    }
}

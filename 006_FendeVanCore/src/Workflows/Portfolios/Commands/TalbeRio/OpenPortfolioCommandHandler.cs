/*
 * Opens a portfolio by sending a SavePortfolioCommand with OpeningCase set, and passes any error
 * messages from that save back to the caller. On success, it looks up the portfolio's policy. When
 * that policy does not allow back dating, it resolves a helper from the kernel to update last-year
 * transactions and records the helper's result. Each early return leaves the fields that come
 * later in the flow at their defaults.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Portfolios.Commands.TalbeRio
{
    [Bind("TalbeRio")]
    public class OpenPortfolioCommandHandler : IAsyncRequestHandler<OpenPortfolioCommand, OpenPortfolioCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;

        public OpenPortfolioCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public async virtual Task<OpenPortfolioCommandResponse> HandleAsync(OpenPortfolioCommand command)
        {

            // Delegates the actual save through the mediator, forwarding the source and
            // destination schemas unchanged.
            var savePortfolioResponse = await _mediator.RequestAsync(new SavePortfolioCommand
            {
                PortfolioId = command.PortfolioId,
                OpeningCase = true,
                SourceSchema = command.SourceSchema,
                DestinationSchema = command.DestinationSchema
            });

            var response = new OpenPortfolioCommandResponse();

            // On failure the response carries only the copied messages; PortfolioId, PolicyId and
            // OpenedLastYearCase remain unset.
            if (savePortfolioResponse.HasError())
            {
                response.Messages.AddRange(savePortfolioResponse.Data.Messages);
                return response;
            }

            response.PortfolioId = savePortfolioResponse.Data.PortfolioId;

            var dbContext = _dbContextFactory.Get(SchemaName.DatabaseDefault);

            // Projects just the two needed columns and takes the first policy for the requested
            // portfolio id, not the id returned by the save.
            var policy =   await dbContext.Policies.Where(p => p.PortfolioId == command.PortfolioId)
                .Select(p => new
                {
                    p.PolicyId,
                    p.AllowBackDating
                }).FirstOrDefaultAsync();
            
            // A portfolio with no policy still counts as opened: PolicyId stays 0 and
            // OpenedLastYearCase stays null.
            if (policy == null)
            {
                return response;
            }

            response.PolicyId = policy.PolicyId;

            // When back dating is allowed, OpenedLastYearCase is left null rather than false.
            if (!policy.AllowBackDating)
            {
                    // Resolved from the kernel only on this branch, so the helper is never created
                    // when it is not needed.
                    var openedLastYearHelper = _fendeVanKernel.Get<IUpdateTransactionsFromLastYearHelper>();

                    // The helper gets the same context used for the policy query.
                    response.OpenedLastYearCase = await openedLastYearHelper.Update(policy.PolicyId, dbContext);
            }
            return response;
        }
    }
}

/*
 * Opens a saved portfolio for editing. It asks the mediator to copy the portfolio between the
 * command's source and destination schemas, then works on its policies in the Apos schema. The
 * policies are loaded once into a single Apos context, passed to a post-open adjustment helper and
 * to any per-product post-open helper, and all changes are committed with one save. The first
 * policy's id is returned, and an illustration is run for it when no calculation response exists
 * yet. A failed copy stops the flow early with only the copy's messages.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using Ninject;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Bind]
    public class OpenPortfolioCommandHandler : IAsyncRequestHandler<OpenPortfolioCommand, OpenPortfolioCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IDataProviderHelper _dataProviderHelper;

        public OpenPortfolioCommandHandler(IMediator mediator, IFendeVanDbContextFactory fendeVanDbContextFactory,
            IKernel kernel, IFendeVanKernel fendeVanKernel, IDataProviderHelper dataProviderHelper)
        {
            _mediator = mediator;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _dataProviderHelper = dataProviderHelper;
        }

        [Logging]
        public virtual async Task<OpenPortfolioCommandResponse> HandleAsync(OpenPortfolioCommand command)
        {
            var commandResponse = new OpenPortfolioCommandResponse();

            // OpeningCase = true sends the save handler down its open path, which persists without
            // case name validation or a saved notification.
            var savePortfolioCommandResponse =
                await _mediator 
                    .RequestAsync(new SavePortfolioCommand 
                    { 
                        PortfolioId = command.PortfolioId, 
                        OpeningCase = true, 
                        SourceSchema = command.SourceSchema, 
                        DestinationSchema = command.DestinationSchema 
                    });

            if (savePortfolioCommandResponse.HasError())
            {
                commandResponse.Messages.AddRange(savePortfolioCommandResponse.Data.Messages);
                return commandResponse;
            }

            commandResponse.PortfolioId = savePortfolioCommandResponse.Data.PortfolioId;

            var dbContext = _fendeVanDbContextFactory.Get(SchemaName.Apos);

            var policies = await dbContext.Policies.Where(x => x.PortfolioId == command.PortfolioId).ToListAsync();
            // First throws when the portfolio has no policies in Apos, so at least one must exist.
            // With several, only the first one's id is returned and used for the calculation check
            // below.
            commandResponse.PolicyId = policies.First().PolicyId;

            var adjustedMessages =
                await _fendeVanKernel.Get<IAdjustPoliciesPostOpenHelper>().Adjust(policies);

            // Only this validation id is looked at, and other adjustment messages are dropped.
            // When it is absent, AdjustedOptionalBenefit stays null rather than false.
            if (adjustedMessages.Any(m => m.ValidationId == "OptionalBenefitFromBirthDate"))
            {
                commandResponse.AdjustedOptionalBenefit = true;
            }

            foreach (var policy in policies)
            {
                // The helper is chosen per policy by product group code and product code, and
                // policies whose product has no helper are skipped.
                var postOpenHelper =
                    _fendeVanKernel.TryGet<IPostOpenPortfolioHelper>((int)policy.PolicyProductGroupCode,
                        policy.PolicyProductCode);
                if (postOpenHelper != null)
                {
                    await postOpenHelper.TriggerLogic(policy.PolicyId, dbContext);
                }
            }

            // Runs after all helpers so that their changes to the tracked policies, and anything
            // they add through the shared context, are written together.
            await dbContext.SaveChangesAsync(true);

            var calcResult = await _dataProviderHelper.GetCalcResponse(commandResponse.PolicyId);
            if (calcResult == null)
            {
                await _fendeVanKernel.Get<IRunIllustrationHelper>().RunAsync(
                    new RunIllustrationCommand {PolicyId = commandResponse.PolicyId});
            }

            return commandResponse;
        }
    }
}

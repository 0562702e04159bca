/*
 * Creates a policy by resolving a create helper keyed by the command's product code. It then runs
 * a post-create helper, if one is bound for the new policy's product group and code, and saves. A
 * HelperException from either step becomes a message on the response instead of propagating; other
 * exceptions still propagate.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Exceptions;
using ShortBus;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Portfolios.Common;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    [Bind]
    public class CreatePolicyCommandHandler : IAsyncRequestHandler<CreatePolicyCommand, CreatePolicyCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public CreatePolicyCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<CreatePolicyCommandResponse> HandleAsync(CreatePolicyCommand command)
        {
            var commandResponse = new CreatePolicyCommandResponse();

            var dbContext = _dbContextFactory.Get(SchemaName.IrisPolicyId);

            try
            { 
                // Get, unlike TryGet, expects a create helper to be resolvable for the product
                // code; no group key is passed, and the helper builds the policy using the shared
                // context.
                var policyEntity = await _fendeVanKernel.Get<ICreatePolicyHelper>(null, command.PolicyProductCode).Create(command, dbContext);

                var postCreatePolicyHelper = _fendeVanKernel.TryGet<Commands.Helpers.IPostCreatePolicyHelper>((int?)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
                if (postCreatePolicyHelper != null)
                {
                    await postCreatePolicyHelper.TriggerLogic(policyEntity, dbContext);
                    // The save happens only inside this branch, so when no post-create helper is
                    // bound this handler makes no save call of its own.
                    await dbContext.SaveChangesAsync();
                }

                commandResponse.Policy = policyEntity;
            }
            catch (HelperException exception)
            {
                // On failure, Policy stays null and the helper's own message is reported instead.
                commandResponse.Messages.Add(exception.ExceptionMessage);
            }

            return commandResponse;
        }
    }
}

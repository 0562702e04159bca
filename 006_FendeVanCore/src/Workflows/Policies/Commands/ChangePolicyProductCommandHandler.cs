/*
 * Moves a policy to a different product. It loads the source policy by id and asks the product
 * change helper to build or update a target policy under the source's portfolio. It then saves and
 * fills the response with the old and new product codes and ids. After that save, a
 * product-specific post-change helper runs if the kernel has one for the target's product group
 * and code. A delete helper then runs if one is bound, removing the source policy by id. Both
 * helpers get the same context, and no second SaveChangesAsync follows them here. An id of 0 or an
 * unknown id returns early with an error message, before anything is saved.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Engines.ProductChange.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Models.Constants;
using ShortBus;
using FendeVan.Core.Engines.UsageMetrics.Constants;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    [Bind]
    public class ChangePolicyProductCommandHandler : IAsyncRequestHandler<ChangePolicyProductCommand, ChangePolicyProductCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory; 
        private readonly IProductChangeHelper _changeCaseProductHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
      
        public ChangePolicyProductCommandHandler(IFendeVanDbContextFactory dbContextFactory, IProductChangeHelper changeCaseProductHelper, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _changeCaseProductHelper = changeCaseProductHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// The Logging and UsageMetric attributes mark this for interception, and the method is
        /// kept virtual, which class-based interception proxies need in order to wrap it.
        /// </summary>
        [Logging]
        [UsageMetric(UsageMetricType.ChangeProduct)]
        public virtual async Task<ChangePolicyProductCommandResponse> HandleAsync(ChangePolicyProductCommand command)
        {
            var response = new ChangePolicyProductCommandResponse();

            // This one context is passed to the product change helper and to both follow-up
            // helpers, so they all work against the same tracked entities.
            var dbContext = _dbContextFactory.Get(SchemaName.IrisPolicyId);

            // Only 0 is rejected up front; any other id that matches no policy falls through to
            // the not-found branch below.
            if (command.PolicyId == 0)
            {
                response.Messages.Add(new Message("ChangePolicyProduct", MessageSeverity.Error, "Invalid Policy Id"));
                
                return response;
            }

            
            var sourcePolicyEntity = await dbContext.Policies.FirstOrDefaultAsync(i => i.PolicyId == command.PolicyId);

            // A missing policy gets a different message from an invalid id, so the two failures
            // can be told apart.
            if (sourcePolicyEntity == null)
            {
                response.Messages.Add(new Message("ChangePolicyProduct", MessageSeverity.Error, "Error Updating PolicyProduct"));
                return response;
            }

            //Create target policy
            var portfolioEntity = sourcePolicyEntity.Portfolio;

            // The requested product code is not validated here; the helper receives it as given,
            // together with the source policy, the source's portfolio and the shared context.
            var targetPolicyEntity = await _changeCaseProductHelper.GetNewPolicy(sourcePolicyEntity, command.ProductCode, portfolioEntity, dbContext);

            //Add policy to context if new. Otherwise policy exists and will be modified by GetNewPolicy
            if (targetPolicyEntity.PolicyId == 0)
            {
                // A PolicyId of 0 means the helper built a new, untracked policy, which must be
                // added or the save would not insert it; an existing policy is already tracked, so
                // adding it again is not needed.
                dbContext.Policies.Add(targetPolicyEntity);
            }

            //Save to persist case hierarchy
            await dbContext.SaveChangesAsync();

            response.OldProductCode = sourcePolicyEntity.PolicyProductCode;
            response.NewProductCode = command.ProductCode;
            response.PortfolioId = portfolioEntity.PortfolioId;
            // Read after the save, so a newly added target reports the key it received on saving
            // rather than 0.
            response.PolicyId = targetPolicyEntity.PolicyId;

            //Post change helper for specific product code changes. This will trigger application logic before sending response
            var postChangePolicyProductHelper = _fendeVanKernel.TryGet<IPostChangePolicyProductHelper>((int?)targetPolicyEntity.PolicyProductGroupCode, targetPolicyEntity.PolicyProductCode);
            if (postChangePolicyProductHelper != null)
                await postChangePolicyProductHelper.TriggerLogic(targetPolicyEntity, dbContext);

            // Resolved with no keys; when bound, it deletes by the source policy's id after the
            // response fields have already been filled.
            var deletePolicyHelper = _fendeVanKernel.TryGet<IDeletePolicyHelper>();
            if (deletePolicyHelper != null)
                await deletePolicyHelper.Delete(dbContext, sourcePolicyEntity.PolicyId);

            return response;
        }
    }
}

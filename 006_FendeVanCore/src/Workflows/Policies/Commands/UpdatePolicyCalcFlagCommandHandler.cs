/*
 * Sets a policy's calculation-results-up-to-date flag. It loads the policy by id, hands the change
 * to a kernel-resolved helper along with the same context, then saves. The response always carries
 * the requested id as EntityId. A missing policy returns that response with no error message and
 * no save.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    [Bind]
    public class UpdatePolicyCalcFlagCommandHandler : IAsyncRequestHandler<UpdatePolicyCalcFlagCommand, UpdatePolicyCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public UpdatePolicyCalcFlagCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }
        
        [Logging]
        public virtual async Task<UpdatePolicyCommandResponse> HandleAsync(UpdatePolicyCalcFlagCommand command)
        {
            // EntityId is set before the lookup, so even a not-found response echoes the requested
            // id.
            var updatePolicyCommandResponse = new UpdatePolicyCommandResponse
            {
                EntityId = command.PolicyId
            };

            var dbContext = _dbContextFactory.Get(SchemaName.IrisPolicyId);

            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(e => e.PolicyId == command.PolicyId);

            if (policyEntity == null)
            {
                // No message is added here, so this response looks the same as one after a
                // successful update.
                return updatePolicyCommandResponse;
            }

            _log.Debug("Updating CalcResultsAreUpToDate flag on policy");

            //CalcResultsAreUpToDate
            policyEntity = await SetCalcResultsAreUpToDateAsync(policyEntity, command.CalcResultsAreUpToDate, dbContext);

            // Saved after the helper returns, so whatever the helper changed on entities tracked
            // by this context is persisted together.
            await dbContext.SaveChangesAsync();

            return updatePolicyCommandResponse;
        }

        /// <summary>
        /// Resolves the helper with Get on each call, which expects a binding to exist; the policy
        /// it returns replaces the local reference in HandleAsync.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return
                await
                    _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>()
                        .SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}

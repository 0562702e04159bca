/*
 * Finds or creates the calculation-tool policy for a portfolio and product code and returns its
 * id. When the caller passes a context, it is reused, so the lookup and any creation happen in the
 * caller's context. Otherwise the common context is taken from the factory.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Tools.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;

namespace FendeVan.Core.Workflows.Tools.Queries.Helpers
{
    [Bind]
    public class GetCalcToolPolicyHelper : IGetCalcToolPolicyHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IAgentQueryHelper _agentQueryHelper;

        public GetCalcToolPolicyHelper(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel,
            IAgentQueryHelper agentQueryHelper)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _agentQueryHelper = agentQueryHelper;
        }

        public async Task<int> Get(CalcToolPolicyInformation information, IFendeVanDbContext inputDbContext = null)
        {
            var dbContext = inputDbContext ?? _dbContextFactory.Get<Models.DatabaseContexts.ICommonDbContext>();
            // The agent is resolved before the lookup but is used only if a policy must be
            // created.
            var agentInformation = await _agentQueryHelper.AgentFromCodeAsync(SystemUsers.CalcToolAgentCode);

            // Takes the first policy that matches both the portfolio id and the product code; no
            // match gives 0.
            var policyId = await dbContext.Policies
                                          .Where(x => x.PortfolioId == information.PortfolioId && x.PolicyProductCode == information.ProductCode)
                                          .Select(x => x.PolicyId)
                                          .FirstOrDefaultAsync();
            if (policyId != default(int))
            {
                return policyId;
            }

            // The policy is created in the same context with the calculation-tool agent and no
            // client. The creation helper is resolved from the kernel at call time.
            var policy = await _fendeVanKernel.TryGet<ICreatePolicyHelper>().Create(new CreatePolicyInformation
            {
                AgentId = agentInformation.AgentId,
                PortfolioId = information.PortfolioId,
                PolicyProductCode = information.ProductCode,
                ClientInformation = null
            }, dbContext);

            return policy.PolicyId;
        }
    }
}

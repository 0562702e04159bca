/*
 * Creates a working portfolio in the Main schema by copying a template portfolio from the
 * Templates schema, then prepares its first policy. After the copy, the method looks up one policy
 * of the new portfolio; if there is none, it returns only the portfolio id. Otherwise it may roll
 * transactions over from last year, renames the policy to its default name with a direct database
 * update, and runs an optional post-create hook. Helpers are resolved from the kernel at call
 * time, and one database context is passed to each of them.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Persistence.Helpers;
using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using FendeVan.Core.Workflows.Policies.Commands.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Portfolios.Commands.Common;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    [Bind]
    public class CreatePortfolioFromTemplateHelper : ICreatePortfolioFromTemplateHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAutoMapperConfiguration _autoMapperConfiguration;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IPolicyNameHelper _policyNameHelper;

        public CreatePortfolioFromTemplateHelper(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, IPolicyNameHelper policyNameHelper)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _policyNameHelper = policyNameHelper;
            // The mapping engine comes from the configuration bound under the name
            // "PersistenceAutoMapper", not the default binding; it is handed to the copy helper.
            _autoMapperConfiguration = fendeVanKernel.Get<IAutoMapperConfiguration>("PersistenceAutoMapper");
        }

        public async Task<CreatePortfolioFromTemplateResponse> Create(CreatePortfolioFromTemplateRequest createPortfolioFromTemplateRequest)
        {

            // The copy has to finish first, because every later step reads the new portfolio id
            // from its result.
            var copyPortfolioResult = await _fendeVanKernel.Get<ICopyPortfolioHelper>()
                .Copy(new CopyPortfolioInformation
                {
                    AgentId = createPortfolioFromTemplateRequest.AgentId,
                    MappingEngine = _autoMapperConfiguration.GetMappingEngine(),
                    PortfolioId = createPortfolioFromTemplateRequest.TemplatePortfolioId,
                    SourceSchema = SchemaName.Templates,
                    DestinationSchema = SchemaName.Main
                });

            var dbContext = _dbContextFactory.Get<ICommonDbContext>();

            var response = new CreatePortfolioFromTemplateResponse();
            response.PortfolioId = copyPortfolioResult.PortfolioId;

            // The default name is worked out before the policy lookup and is written to the
            // database only if a policy exists.
            var policyName = await _policyNameHelper.GetDefaultName(response.PortfolioId, dbContext);

            // Only the id and the back-dating flag are projected, so no Policy entity is loaded
            // into the context here. If the portfolio has several policies, FirstOrDefaultAsync
            // takes just one of them.
            var policyInformation = await dbContext.Policies.Where(p => p.PortfolioId == copyPortfolioResult.PortfolioId).Select(p => new { p.PolicyId, p.AllowBackDating }).FirstOrDefaultAsync();

            if (policyInformation != null)
            {
                response.PolicyId = policyInformation.PolicyId;

                // The last-year transaction update runs only when back-dating is not allowed. Its
                // result is stored as OpenedLastYearCase; otherwise that value is left at its
                // default.
                if (!policyInformation.AllowBackDating)
                {
                    response.OpenedLastYearCase = await _fendeVanKernel.Get<IUpdateTransactionsFromLastYearHelper>().Update(policyInformation.PolicyId, dbContext);
                }
            }
            else
            {
                return response;
            }

            // This Z.EntityFramework.Plus batch update runs straight against the database, without
            // the change tracker, so no SaveChanges call is needed for the rename.
            await dbContext.Policies.Where(p => p.PolicyId == response.PolicyId).UpdateAsync(p => new Policy { Name = policyName });

            // TryGet yields null when no post-create helper is bound, and then the hook and its
            // save are skipped.
            var postCreatePolicyHelper = _fendeVanKernel.TryGet<IPostCreatePolicyHelper>();
            if (postCreatePolicyHelper != null)
            {
                // The policy is loaded only now, after the rename, so the hook works on a row that
                // already carries the default name; SaveChangesAsync then persists any changes the
                // hook makes through the context.
                var policy = dbContext.Policies.FirstOrDefault(p => p.PolicyId == response.PolicyId);
                await postCreatePolicyHelper.TriggerLogic(policy, dbContext);
                await dbContext.SaveChangesAsync();
            }

            return response;
        }        
    }

}

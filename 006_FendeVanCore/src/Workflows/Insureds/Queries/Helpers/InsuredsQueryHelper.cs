/*
 * Loads the insureds of one policy according to the flags of an InsuredsQuery and turns them into
 * InsuredInformation through a list helper resolved from the kernel. Get accepts an existing
 * database context so that callers can share one. GetInsureds builds the filtered query on that
 * context, and the same context is then passed on to the list helper.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Insureds.Queries.Helpers
{
    [Bind]
    public class InsuredsQueryHelper : IInsuredsQueryHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public InsuredsQueryHelper(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public async Task<List<InsuredInformation>> Get(InsuredsQuery insuredsQuery, IFendeVanDbContext dbContext = null)
        {
            // A context from the factory is used only when the caller passed none, which keeps
            // loading and conversion on the same context.
            dbContext = dbContext ?? _dbContextFactory.Get();

            var insureds = await GetInsureds(insuredsQuery, dbContext);
            
            return await _fendeVanKernel.Get<IGetInsuredInformationListHelper>()
                .GetInsuredInformationList(insureds, dbContext);
        }

        private async Task<List<Models.Insured>> GetInsureds(InsuredsQuery insuredsQuery, IFendeVanDbContext dbContext)
        {
            // Participant is included eagerly because the loaded entities, not a projection, are
            // handed to the list helper.
            var query = dbContext.Insureds.Include(x => x.Participant)
                               .Where(x => x.PolicyId == insuredsQuery.PolicyId);

            // In the owner-waiver case only owner rows are returned. Neither the additional-type
            // filter nor the insured-ID ordering below is applied to them.
            if (insuredsQuery.IsOwnerWaiver)
            {
                return query.Where(i => i.IsOwner == true).ToList();
            }

            // Outside the waiver case a null IsOwner counts as not owner, so both null and false
            // rows are kept.
            query = query.Where(i => i.IsOwner == null || i.IsOwner == false);
            
            // Insureds of the additional type are dropped unless the request asks to include them.
            if (!insuredsQuery.IncludeAdditionalInsured)
            {
                query = query.Where(x => x.InsuredType != Models.Constants.InsuredType.Additional);
            }
            return await query.OrderedByInsuredIdAsc().ToListAsync();
        }
    }
}

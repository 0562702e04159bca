/*
 * Lists the role code types recorded for one insured, reading only the RoleCodeType column of its
 * InsuredRoleCodeType rows. It uses the caller's context if given, otherwise a dbo-schema context
 * from the factory.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers
{
    [Bind(null)]
    public class RoleTypeCodesQueryHelper : IRoleTypeCodesQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        
        public RoleTypeCodesQueryHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<List<RoleCodeType>> Get(int insuredId, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.dbo);

            // An unknown insured id yields an empty list, not an error. Duplicate rows in the
            // table would appear as repeated entries.
            return await dbContext.InsuredRoleCodeTypes.Where(i => i.InsuredId == insuredId).Select(i => i.RoleCodeType).ToListAsync();
        }   
    }
}

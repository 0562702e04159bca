/*
 * Attaches one role code type to an existing insured by inserting an InsuredRoleCodeType row.
 * Before inserting, it checks that the pairing is new and that the insured exists. It uses the
 * caller's context when one is given, otherwise a dbo-schema context from the factory, and saves
 * immediately.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers
{
    [Bind(null)]
    public class AddRoleCodeTypeToInsuredCommandHelper : IAddRoleCodeTypeToInsuredCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public AddRoleCodeTypeToInsuredCommandHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<bool> AddRoleCodeType(int insuredId, RoleCodeType roleCodeType, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.dbo);
            // A duplicate pair returns false without writing, so calling twice with the same
            // insured and role leaves one row.
            var doesInsuredRoleCodeTypeExist = await dbContext.InsuredRoleCodeTypes.AnyAsync(x => x.InsuredId == insuredId && x.RoleCodeType == roleCodeType);
            if (doesInsuredRoleCodeTypeExist)
            {
                return false;
            }

            // Checked after the duplicate test. An unknown insured id also returns false rather
            // than throwing.
            var insuredExist = await dbContext.Insureds.AnyAsync(i => i.InsuredId == insuredId);
            if (!insuredExist)
            {
                return false;
            }

            var insuredRoleCodeType = new InsuredRoleCodeType
            {
                RoleCodeType = roleCodeType,
                InsuredId = insuredId,
            };

            dbContext.InsuredRoleCodeTypes.Add(insuredRoleCodeType);
            // Saves every pending change tracked by the context, including any the caller queued
            // on a shared context.
            await dbContext.SaveChangesAsync();
            return true;
        }
    }
}

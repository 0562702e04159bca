/*
 * Removes one role code type from an insured. It returns false when the insured has no such role,
 * and true once the removal has been saved.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers
{
    [Bind]
    public class RemoveRoleCodeTypeToInsuredCommandHelper : IRemoveRoleCodeTypeToInsuredCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public RemoveRoleCodeTypeToInsuredCommandHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<bool> RemoveRoleCodeType(int insuredId, RoleCodeType roleCodeType, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get();

            // The lookup runs synchronously. If several rows match the same insured and role, only
            // the first one returned is removed.
            var insuredRoleCodeType = dbContext.InsuredRoleCodeTypes.FirstOrDefault(i => i.InsuredId == insuredId && i.RoleCodeType == roleCodeType);

            if (insuredRoleCodeType == null) { return false; }
            dbContext.InsuredRoleCodeTypes.Remove(insuredRoleCodeType);
            // The save covers the whole context, so other pending changes on a caller-supplied
            // context are written together with this removal.
            await dbContext.SaveChangesAsync();
            return true;
        }
    }
}

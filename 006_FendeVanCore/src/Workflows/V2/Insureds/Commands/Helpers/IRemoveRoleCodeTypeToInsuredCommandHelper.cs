using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with insured remove role code type
    /// </summary>
    public interface IRemoveRoleCodeTypeToInsuredCommandHelper
    {
        /// <summary>
        /// Removes role code type to an insured
        /// </summary>
        Task<bool> RemoveRoleCodeType(int insuredId, RoleCodeType roleCodeType,
            IFendeVanDbContext dbContext = null);
    }
}

using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with insured add role code type
    /// </summary>
    public interface IAddRoleCodeTypeToInsuredCommandHelper
    {
        /// <summary>
        /// Adds role code type to an insured
        /// </summary>
        Task<bool> AddRoleCodeType(int insuredId, RoleCodeType roleCodeType, IFendeVanDbContext inputDbContext = null);
    }
}

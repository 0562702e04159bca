using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.V2.Insureds.Common;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with create insured
    /// </summary>
    public interface ICreateInsuredCommandHelper
    {
        /// <summary>
        /// Create insured
        /// </summary>
        Task<int> Create(int policyId, InsuredInformation insuredInformation,
            List<RoleCodeType> roleCodeTypes, IFendeVanDbContext dbContext = null);
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    /// <summary>
    /// Maps Insured entities to InsuredInformation. The context is passed in because the mapping
    /// may need further lookups.
    /// </summary>
    public interface IGetInsuredInformationListHelper
    {
        /// <summary>
        /// This method is used to map an Insured collection to an <see cref="InsuredInformation"/> list.
        /// </summary>
        /// <param name="insureds"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<List<InsuredInformation>> GetInsuredInformationList(List<Insured> insureds, IFendeVanDbContext dbContext);
    }
}

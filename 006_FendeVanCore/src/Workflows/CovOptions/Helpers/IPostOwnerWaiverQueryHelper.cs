using FendeVan.Core.Workflows.CovOptions.Common;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// Post owner waiver query helper interface
    /// </summary>
    public interface IPostOwnerWaiverQueryHelper
    {
        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="ownerWaiverInformation"></param>
        /// <returns></returns>
        Task Execute(OwnerWaiverInformation ownerWaiverInformation);
    }
}

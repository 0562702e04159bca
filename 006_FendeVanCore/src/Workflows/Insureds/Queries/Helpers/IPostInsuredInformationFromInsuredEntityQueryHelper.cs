using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Insureds.Queries.Helpers
{
    /// <summary>
    /// Interface for <see cref="PostInsuredInformationFromInsuredEntityQueryHelper" /> class.
    /// </summary>
    public interface IPostInsuredInformationFromInsuredEntityQueryHelper
    {
        /// <summary>
        /// Executes this helper.
        /// </summary>
        /// <param name="insured">The insured.</param>
        /// <param name="info">The information.</param>
        /// <returns></returns>
        InsuredInformation Execute(Insured insured, InsuredInformation info);
    }
}

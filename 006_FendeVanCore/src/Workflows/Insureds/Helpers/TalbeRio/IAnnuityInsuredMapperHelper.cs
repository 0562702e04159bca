using System.Collections.Generic;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Insureds.Helpers.TalbeRio
{
    /// <summary>
    /// Interface for <see cref="AnnuityInsuredMapperHelper" /> class.
    /// </summary>
    public interface IAnnuityInsuredMapperHelper
    {
        /// <summary>
        /// Maps the insured entity to insured information.
        /// </summary>
        /// <param name="insuredEntity">The insured entity.</param>
        /// <returns></returns>
        InsuredInformation MapInsuredInformation(Insured insuredEntity);
        /// <summary>
        /// Maps the insured entity list to list of insurance information.
        /// </summary>
        /// <param name="insuredEntityList">The insured entity list.</param>
        /// <returns></returns>
        List<InsuredInformation> MapInsuredInformationList(List<Insured> insuredEntityList);
    }
}

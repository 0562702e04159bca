using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CertainPeriods
{
    /// <summary>
    /// All the tasks associated with configuring a Certain Period (Time Certain, Life and Tenday) for an Annuity Product.
    /// </summary>
    public interface ICertainPeriodHelper
    {

        /// <summary>
        /// Gets the list of available certain periods for the current policy using its product configuration.
        /// </summary>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        List<int> AllAvailableCertainPeriods(PolicyProduct inputPolicyProduct = null);


        /// <summary>
        /// Gets the list of applicable certain periods based on the <see cref="CovOptionProductInfo">Optional Benefits</see> configured in the annuity.
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="inputPolicyProduct"></param>
        /// <returns></returns>
        List<int> RetrieveApplicableCertainPeriods(Annuity annuityEntity, PolicyProduct inputPolicyProduct = null);


    }
}

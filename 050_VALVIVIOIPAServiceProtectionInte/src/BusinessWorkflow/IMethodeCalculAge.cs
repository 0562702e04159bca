using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    /// <summary>
    /// Picks the age calculation method for one coverage.
    /// </summary>
    public interface IMethodeCalculAge
    {
        /// <summary>
        /// Returns how the age of the subscriber should be calculated
        /// </summary>
        /// <param name="couverture">Coverage</param>
        AgeCalculationMethod ObtenirMethode(IPACoverageEx couverture);
    }
}

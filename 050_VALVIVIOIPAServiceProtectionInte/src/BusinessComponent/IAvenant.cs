/*
 * Declares avenant operations: an asynchronous query that returns avenants for a request, a
 * synchronous fetch of the first complementary protection of a coverage id, and the choice of a
 * supplementary product code for a protection and policy.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using BusinessEntityRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    public interface IAvenant
    {
        Task<ReponseService<ObtenirAvenantsReponse>> ObtenirAvenants(ObtenirAvenantsRequete requete);

        Coverage ObtenirPremiereProtectionComplementaire(int coverageId);
        /// <summary>
        /// The result is nullable, so callers must handle the case where no supplementary code is
        /// produced.
        /// </summary>
        CoverageProductCode? ObtenirCodeProduitsSupplementaire(
            BusinessEntity.Protection protection,
            IPAPolicyEx police,
            CoverageProductCode productCode);
    }
}

/*
 * Declares an asynchronous user search driven by a request, returning user entities inside a
 * service response.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface IUtilisateur
    {
        Task<ReponseService<IEnumerable<BusinessEntity.IUtilisateur>>> RechercherUtilisateurs(IRechercheUtilisateursRequete requete);
    }
}

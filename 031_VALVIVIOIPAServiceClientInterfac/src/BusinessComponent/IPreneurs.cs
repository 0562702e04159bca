using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;
using IIPAReponsePreneurs = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse.IObtenirPreneursReponse;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessComponent
{
    /// <summary>
    /// Business-component side of the policyholder lookup; BusinessWorkflow.IPreneurs has the same
    /// signature.
    /// </summary>
    public interface IPreneurs
    {
        /// <summary>
        /// Obtenir les preneurs d'une police.
        /// </summary>
        /// <param name="requete">Requête pour obtenir des preneurs.</param>
        /// <returns>Réponse de service avec les preneurs.</returns>
        Task<ReponseService<IIPAReponsePreneurs>> ObtenirPreneurs(IObtenirPreneursRequete requete);
    }
}

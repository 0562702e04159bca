using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Client.Interface.Services
{
    /// <summary>
    /// Age service; the age is measured to the nearest birthday, not the last one.
    /// </summary>
    public interface IAge
    {
        /// <summary>
        /// Calculer l'âge du client. 
        /// </summary>
        /// <param name="requete">Requête permettant d'avoir l'âge à jour du client.</param>
        /// <returns>Réponse de service avec l'âge du client à une date de référence.</returns>
        ReponseService<CalculerAgeReponse> CalculerAgePlusProcheAnniversaire(CalculerAgeRequete requete);
    }
}

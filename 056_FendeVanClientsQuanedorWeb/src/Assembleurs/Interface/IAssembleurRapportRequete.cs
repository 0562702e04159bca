using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// L'interface de l'assembleur des requêtes de rapport
    /// </summary>
    public interface IAssembleurRapportRequete
    {
        /// <summary>
        /// Assemblers the obtenir nom rapport requete.
        /// </summary>
        /// <param name="policeId">L'id de la police.</param>
        /// <param name="typeRapport">Le type de rapport.</param>
        /// <param name="langueUtilisee">La langue utilisée.</param>
        /// <returns>Retourne une requête d'obtention du nom d'un rapport</returns>
        IObtenirNomRapportRequete AssemblerObtenirNomRapportRequete(int policeId, string typeRapport, string langueUtilisee);
    }
}

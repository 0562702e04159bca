using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// L'assembleur des requêtes de rapport
    /// </summary>
    public class AssembleurRapportRequete : IAssembleurRapportRequete
    {
        /// <summary>
        /// Assembler la requête d'obtention du nom d'un rapport.
        /// </summary>
        /// <param name="policeId">L'id de la police.</param>
        /// <param name="typeRapport">Le type de rapport.</param>
        /// <param name="langueUtilisee">La langue utilisée.</param>
        /// <returns>Retourne une requête d'obtention du nom d'un rapport</returns>
        public IObtenirNomRapportRequete AssemblerObtenirNomRapportRequete(int policeId, string typeRapport, string langueUtilisee)
        {
            return new ObtenirNomRapportRequete
            {
                PoliceId = policeId,
                TypeRapport = typeRapport,
                LangueUtilisee = langueUtilisee
            };
        }
    }
}

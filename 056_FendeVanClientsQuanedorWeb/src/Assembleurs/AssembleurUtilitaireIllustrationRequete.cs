using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using VALVIVIO.IPA.Service.Utilitaire.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// L'assembleur des requêtes du service utilitaire de l'illustration
    /// </summary>
    public class AssembleurUtilitaireIllustrationRequete : IAssembleurUtilitaireIllustrationRequete
    {
        /// <summary>
        /// Assembler la requête d'obtention de l'indicateur obsolète d'une police.
        /// </summary>
        /// <param name="policeId">L'id de la police.</param>
        /// <returns>Retourne la requête ObtenirEstObsolete</returns>
        public IObtenirEstObsoleteRequete AssemblerObtenirEstObsoleteRequete(int policeId)
        {
            return new ObtenirEstObsoleteRequete { PoliceId = policeId };
        }

        /// <summary>
        /// Assembler la requête de modification de l'indicateur obsolète d'une police.
        /// </summary>
        /// <param name="policeId">L'id de la police.</param>
        /// <param name="estObsolete">La nouvelle valeur de l'indicateur.</param>
        /// <returns>Retourne la requête ModifierEstObsolete</returns>
        public IModifierEstObsoleteRequete AssemblerModifierEstObsoleteRequete(int policeId, bool estObsolete)
        {
            return new ModifierEstObsoleteRequete { PoliceId = policeId, EstObsolete = estObsolete };
        }
    }
}

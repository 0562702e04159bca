using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// Interface de l'assembleur de requêtes de l'illustration service d'utilitaire
    /// </summary>
    public interface IAssembleurUtilitaireIllustrationRequete
    {
        /// <summary>
        /// Assembleurs l'obtenir est obsolete requete.
        /// </summary>
        /// <param name="policeId">The police pol numero.</param>
        /// <returns></returns>
        IObtenirEstObsoleteRequete AssemblerObtenirEstObsoleteRequete(int policeId);

        /// <summary>
        /// Assemblers le modifier est obsolete requete.
        /// </summary>
        /// <param name="policeId">The police pol numero.</param>
        /// <param name="estObsolete">if set to <c>true</c> [est obsolete].</param>
        /// <returns></returns>
        IModifierEstObsoleteRequete AssemblerModifierEstObsoleteRequete(int policeId, bool estObsolete);
    }
}

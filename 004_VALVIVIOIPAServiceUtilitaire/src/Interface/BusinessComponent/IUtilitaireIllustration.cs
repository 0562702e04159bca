using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent
{
    /// <summary>
    /// Interface des opérations utilitaires de l'illustration.
    /// </summary>
    public interface IUtilitaireIllustration
    {
        /// <summary>
        /// Opération permettant d'obtenir l'information EstObsolete de la police d'assurance associé à un id.
        /// </summary>
        /// <param name="policeId">Identifiant de la police d'assurance.</param>
        /// <returns>Est obsolète.</returns>
        ReponseService<IObtenirEstObsoleteReponse> ObtenirEstObsolete(int policeId);

        /// <summary>
        /// Opération permettant de mettre à jour l'information EstObsolete de la police d'assurance associé à un id.
        /// </summary>
        /// <param name="policeId">Identifiant de la police d'assurance.</param>
        /// <param name="estObsolete">EstObsolete.</param>
        /// <returns>Service réponse.</returns>
        ReponseService ModifierEstObsolete(int policeId, bool estObsolete);

        /// <summary>
        /// Opération permettant d'obtenir l'information EstPlateformeObsolete de la police d'assurance associé à un id.
        /// </summary>
        /// <param name="policeId">Identifiant de la police d'assurance.</param>
        /// <returns>Est obsolète.</returns>
        ReponseService<IObtenirEstObsoleteReponse> ObtenirPlateformeEstObsolete(int policeId);

        /// <summary>
        /// Méthode permettant d'obtenir le numéro de couverture de type P d'une couverture.
        /// </summary>
        /// <param name="coverage">La couverture.</param>
        /// <returns>Le numéro de couverture.</returns>
        ReponseService<int?> ObtenirNoCouverture(FendeVan.Core.Models.Coverage coverage);

        /// <summary>
        /// Méthode permettant d'obtenir le numéro de couverture de type P d'une couverture.
        /// </summary>
        /// <param name="police">Police.</param>
        /// <param name="idProtection">Id protection.</param>
        /// <returns>Le numéro de couverture.</returns>
        ReponseService<int?> ObtenirNoCouverture(FendeVan.Core.Models.Policy police, int idProtection);
    }
}

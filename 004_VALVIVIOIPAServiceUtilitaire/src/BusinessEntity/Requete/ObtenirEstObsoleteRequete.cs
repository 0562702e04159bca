using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Utilitaire.BusinessEntity.Requete
{
    /// <summary>
    /// Requête de l'opération ObtenirEstObsolete de l'illustration.
    /// </summary>
    public class ObtenirEstObsoleteRequete : IObtenirEstObsoleteRequete
    {
        /// <summary>
        /// Identifiant de la police d'assurance.
        /// </summary>
        public int PoliceId { get; set; }
    }
}

using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Utilitaire.BusinessEntity.Requete
{
    /// <summary>
    /// Requête de l'opération ModifierEstObsolete de l'illustration.
    /// </summary>
    public class ModifierEstObsoleteRequete : IModifierEstObsoleteRequete
    {
        /// <summary>
        /// Identifiant de la police d'assurance.
        /// </summary>
        public int PoliceId { get; set; }

        /// <summary>
        /// Nouvelle valeur de EstObsolete.
        /// </summary>
        public bool EstObsolete { get; set; }
    }
}

namespace VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Requête de l'opération ModifierEstObsolete de l'illustration.
    /// </summary>
    public interface IModifierEstObsoleteRequete
    {
        /// <summary>
        /// Identifiant de la police d'assurance.
        /// </summary>
        int PoliceId { get; set; }

        /// <summary>
        /// Nouvelle valeur de EstObsolete.
        /// </summary>
        bool EstObsolete { get; set; }
    }
}

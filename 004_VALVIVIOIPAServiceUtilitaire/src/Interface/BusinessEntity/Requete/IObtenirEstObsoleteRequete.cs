namespace VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Requête de l'opération ObtenirEstObsolete de l'illustration.
    /// </summary>
    public interface IObtenirEstObsoleteRequete
    {
        /// <summary>
        /// Identifiant de la police d'assurance.
        /// </summary>
        int PoliceId { get; set; }
    }
}

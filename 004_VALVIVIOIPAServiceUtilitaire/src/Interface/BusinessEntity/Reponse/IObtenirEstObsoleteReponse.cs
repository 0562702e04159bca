namespace VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Réponse de l'opération ObtenirEstObsolete de l'illustration.
    /// </summary>
    public interface IObtenirEstObsoleteReponse
    {
        /// <summary>
        /// Informe si la police est obsolète ou si la plateforme est obsolète.
        /// </summary>
        bool EstObsolete { get; set; }
    }
}
